/*
 * Turns barcode settings objects into coordinate arrays for filling and outlining a symbol, by
 * calling a native barcode library through P/Invoke. GenerateBarcodeData picks a branch from
 * BarcodeType. Each branch copies the settings into a native-layout info block and writes the text
 * as a null-terminated UTF-16 buffer in unmanaged memory. It then calls the matching generator
 * under a handle created for that one call. The library's FillBufferInfo result has double arrays
 * that are copied into managed float arrays before the result goes back through FreeBarcodeData,
 * and the handle and unmanaged buffers are then released. The Set...HatchPattern helpers turn a
 * hatch pattern object into the hatching style and spacing fields of each info block, and the
 * class keeps no state between calls.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using Ixtador.Framework.Barcode;
using System.Drawing.Printing;

namespace Ixtador.Framework.Native
{
    /// <summary>
    /// P/Invoke wrappers around Lorderia.Barcode.dll. Each native call runs against a handle that must
    /// be created here and released here. Result buffers that the library returns stay owned by it
    /// and must go back through FreeBarcodeData.
    /// </summary>
    public static class BarcodeNativeMethods
    {
        #region Entry Points
        /// <summary>
        /// Linear generator: unlike the two-dimensional entry points, it takes the text as its own
        /// pointer beside the settings block. Every parameter here is an IntPtr, so CharSet has no
        /// effect on how arguments are marshaled; the text's encoding is fixed by the UTF-16 buffer
        /// that GenerateBarcodeData builds. Cdecl means the caller removes the arguments from the
        /// stack after the call.
        /// </summary>
        [DllImport("Lorderia.Barcode.dll", EntryPoint = "GenerateLinearBarcode", 
        CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr GenerateLinearBarcode(IntPtr handler, IntPtr pLinearSettings, IntPtr pData);


        /// <summary>
        /// Reads a DataMatrixBarcodeInfo block through the pointer. GenerateBarcodeData treats a
        /// zero return as failure and any other value as a FillBufferInfo block that the library
        /// owns.
        /// </summary>
        [DllImport("Lorderia.Barcode.dll", EntryPoint = "GenerateDataMatrixBarcode",
        CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr GenerateDataMatrixBarcode(IntPtr handler, IntPtr pDMSettings);

        /// <summary>
        /// Takes a QRCodeInfo block and returns a FillBufferInfo pointer, or zero when generation
        /// fails.
        /// </summary>
        [DllImport("Lorderia.Barcode.dll", EntryPoint = "GenerateQRCode",
        CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr GenerateQRCode(IntPtr handler, IntPtr pQRSettings);

        /// <summary>
        /// Takes a MicroQRCodeInfo block and returns a result in the same form as GenerateQRCode.
        /// </summary>
        [DllImport("Lorderia.Barcode.dll", EntryPoint = "GenerateMicroQRCode",
        CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr GenerateMicroQRCode(IntPtr handler, IntPtr pQRSettings);

        /// <summary>
        /// Takes a PDF417BarcodeInfo block, which carries a width, column and row counts and
        /// compaction settings as well as the shared fields.
        /// </summary>
        [DllImport("Lorderia.Barcode.dll", EntryPoint = "GeneratePdf417Barcode",
        CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr GeneratePdf417Barcode(IntPtr handler, IntPtr pPdfSettings);

        /// <summary>
        /// Takes a MacroPDF417BarcodeInfo block, which adds the segment fields to the PDF417 ones.
        /// </summary>
        [DllImport("Lorderia.Barcode.dll", EntryPoint = "GenerateMacroPdf417Barcode",
        CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr GenerateMacroPdf417Barcode(IntPtr handler, IntPtr pMacroPdfSetting);

        /// <summary>
        /// Every two-dimensional branch calls this on a new handle before its generate call; the
        /// linear branch does not call it.
        /// </summary>
        [DllImport("Lorderia.Barcode.dll", EntryPoint = "InitBarcode",
        CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void InitBarcode(IntPtr handler, double threshold);


        /// <summary>
        /// Returns a block from a generate call to the library, passing the same handle that
        /// produced it. GenerateBarcodeData calls it only after the filled and outline arrays have
        /// been copied into managed memory, because the arrays belong to that block.
        /// </summary>
        [DllImport("Lorderia.Barcode.dll", EntryPoint = "FreeBarcodeData",
         CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void FreeBarcodeData(IntPtr handler, IntPtr pData);


        /// <summary>
        /// Each generation in GenerateBarcodeData creates its own handle here, so no handle is
        /// shared between calls.
        /// </summary>
        [DllImport("Lorderia.Barcode.dll", EntryPoint = "CreateBarcodeHandle",
         CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr CreateBarcodeHandle();

        /// <summary>
        /// Ends the handle's life. GetLastBarcodeError is always read before this call, never
        /// after, because the error belongs to the handle.
        /// </summary>
        [DllImport("Lorderia.Barcode.dll", EntryPoint = "ReleaseBarcodeHandle",
         CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseBarcodeHandle(IntPtr handler);

        /// <summary>
        /// Read only after a generate call has returned zero, and its value is passed unchanged to
        /// the caller as errorIndex.
        /// </summary>
        [DllImport("Lorderia.Barcode.dll", EntryPoint = "GetLastBarcodeError",
         CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetLastBarcodeError(IntPtr handler);

        #endregion 
        /// <summary>
        /// Appends a NUL char so the native side can find where the text ends, which makes the
        /// result one element longer than the input. For "AB" the array is {'A','B','\0'}, and
        /// callers copy it into a block of 3 * 2 = 6 bytes because each char takes two UTF-16
        /// bytes. A null input concatenates to a lone "\0", giving a one-element array holding only
        /// the terminator.
        /// </summary>
        private static char[] ToNullTerminatedChars(string str)
        {
            str += '\x0000';
            char[] dest = str.ToCharArray();
            // str already includes the appended terminator, so index str.Length - 1 is the
            // terminator's slot in dest.
            dest[str.Length - 1] = '\0';
            return dest;
        }

        /// <summary>
        /// Narrows each double from a native buffer to float, in order and one element at a time,
        /// so the output has the same length and an empty input gives an empty array. Precision
        /// beyond float's range is lost: 123456.789 becomes 123456.7890625.
        /// </summary>
        private static float[] ToFloatArray(double[] data)
        {
            float[] f32 = new float[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                f32[i] = (float)(data[i]);
            }
            return f32;
        }

        /// <summary>
        /// Creates barcode data.
        /// </summary>
        /// <param name="barcodeSettings">barcode settings.</param>
        /// <param name="errorIndex">barcode validity index. If validity is less
        /// than 0 then barcode is invalid.</param>
        /// <returns>barcode data</returns>
        public static BarcodeData GenerateBarcodeData(BarcodeSettings barcodeSettings,
                                                      out int errorIndex)
        {
            DataMatrixSettings dataMatrixSettings;
            // errorIndex stays 0 unless a native generator returns zero; it then takes
            // GetLastBarcodeError's value for that handle.
            errorIndex = 0;
            BarcodeData barcodeData = new BarcodeData();
            // Dispatch goes by BarcodeType, not by runtime class. The as-casts below give null
            // when an object's class does not match its BarcodeType, and the first property read
            // then throws NullReferenceException. Every type not listed here falls to the final
            // else, which treats the settings as LinearBarcodeSettings.
            if (barcodeSettings.BarcodeType == BarcodeType.DataMatrix)
            {
                dataMatrixSettings = barcodeSettings as DataMatrixSettings;
                //首先使用内存分配barcodehandle
                IntPtr barcodeHandle = CreateBarcodeHandle();
                // Each two-dimensional branch initializes its new handle the same way before
                // generating.
                InitBarcode(barcodeHandle, 1000d);
                DataMatrixBarcodeInfo dataMatrixInfo = new DataMatrixBarcodeInfo();
                string str = dataMatrixSettings.Text;
                char[] ch = ToNullTerminatedChars(str);
                // The size is in bytes: two for each UTF-16 char, terminator included.
                IntPtr strPtr = Marshal.AllocHGlobal(ch.Length * 2 );
                // This Marshal.Copy overload counts chars, not bytes, so ch.Length chars exactly
                // fill the ch.Length * 2 bytes allocated.
                Marshal.Copy(ch, 0, strPtr, ch.Length );
                // The info block holds only the pointer, so strPtr must stay allocated until
                // generation is over. It is freed last in this branch.
                dataMatrixInfo.DataString = strPtr;
                dataMatrixInfo.Height = dataMatrixSettings.Height;
                dataMatrixInfo.Format = dataMatrixSettings.DataMatrixFormat;
                // Sets HatchingType, LineGap, CircleRadius and DotsPerCircle from the pattern
                // object, as far as the pattern type uses them.
                SetDataMatrixHatchPattern(dataMatrixSettings ,dataMatrixInfo);
                dataMatrixInfo.InvertImage = dataMatrixSettings.InvertImage;
                dataMatrixInfo.MatrixSize = dataMatrixSettings.DataMatrixSize;
                dataMatrixInfo.AutoExpand = dataMatrixSettings.AutoExpand;
                dataMatrixInfo.QuietZone = dataMatrixSettings.QuietZone;
                dataMatrixInfo.QuietZoneWidth = dataMatrixSettings.QuietZoneWidth;
                dataMatrixInfo.BorderWidth = dataMatrixSettings.BorderWidth;
                // Every MarkingOrder except HatchOnly sets IncludeOutline to true.
                dataMatrixInfo.IncludeOutline = (dataMatrixSettings.MarkingOrder != (MarkingOrder.HatchOnly));
                // SizeOf gives the byte count of the marshaled layout, which can differ from the
                // managed size, so the block is sized from it.
                int size = Marshal.SizeOf(dataMatrixInfo);
                IntPtr intPtr = Marshal.AllocHGlobal(size);
                // false tells StructureToPtr that the new block holds no earlier structure whose
                // contents need freeing first.
                Marshal.StructureToPtr(dataMatrixInfo, intPtr, false);
                // A zero result means generation failed. The error code must then be read from
                // this same handle before ReleaseBarcodeHandle.
                IntPtr dataPtr = GenerateDataMatrixBarcode(barcodeHandle, intPtr);
                if (dataPtr != System.IntPtr.Zero)
                {
                    // The returned block describes arrays owned by the library. BufferLength and
                    // OutlineBufferLength count doubles, not bytes, so a length of 12 means 96
                    // bytes are read.
                    FillBufferInfo bufferInfo = (FillBufferInfo)Marshal.PtrToStructure(dataPtr, typeof(FillBufferInfo));
                    barcodeData.FilledDataType = bufferInfo.FillingShapeType;
                    // Only the DataMatrix branch copies CellRadius, so for every other type it
                    // keeps BarcodeData's default.
                    barcodeData.CellRadius = (float)bufferInfo.CellRadius;
                    double[] data = new double[bufferInfo.BufferLength];
                    Marshal.Copy(bufferInfo.FilledArray, data, 0, bufferInfo.BufferLength);
                    barcodeData.FilledData = ToFloatArray(data);
                    // Outline data is optional: when the length is 0, OutlineData keeps its
                    // default and is not set to an empty array.
                    if (bufferInfo.OutlineBufferLength > 0)
                    {
                        double[] oudata = new double[bufferInfo.OutlineBufferLength];
                        Marshal.Copy(bufferInfo.OutlineBuffer, oudata, 0, bufferInfo.OutlineBufferLength);
                        barcodeData.OutlineData = ToFloatArray(oudata);
                    }
                    // Every value needed has been copied into managed arrays by now, so the block
                    // goes back to the library here. The pointers inside bufferInfo must not be
                    // read after this call.
                    FreeBarcodeData(barcodeHandle, dataPtr);
                }
                else
                {
                    // On failure FilledData is a zero-length array rather than null, so callers
                    // can test its length.
                    barcodeData.FilledData = new float[0];
                    errorIndex = GetLastBarcodeError(barcodeHandle);
                }
                // Both outcomes of the generator reach these three calls, so the handle and both
                // unmanaged blocks are released whether or not generation succeeded.
                ReleaseBarcodeHandle(barcodeHandle);
                Marshal.FreeHGlobal(intPtr);
                Marshal.FreeHGlobal(strPtr);
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.QRCode)
            {
                // Follows the DataMatrix sequence with QR-specific fields. If the object is not a
                // QRCodeSettings, the Text read below throws.
                QRCodeSettings qrCodeSettings =
                    barcodeSettings as QRCodeSettings;
                //首先使用内存分配barcodehandle
                IntPtr barcodeHandle = CreateBarcodeHandle();
                InitBarcode(barcodeHandle, 1000d);
                QRCodeInfo qrCodeInfo = new QRCodeInfo();
                string str = qrCodeSettings.Text;
                char[] ch = ToNullTerminatedChars(str);
                IntPtr strPtr = Marshal.AllocHGlobal(ch.Length * 2 );
                Marshal.Copy(ch, 0, strPtr, ch.Length); 
                qrCodeInfo.DataString = strPtr;
                qrCodeInfo.Height = qrCodeSettings.Height;
                // SetQRCodeHatchPattern handles Dot, Line and Helix only. Any other pattern type
                // leaves the hatching fields as the new QRCodeInfo had them.
                SetQRCodeHatchPattern(qrCodeSettings, qrCodeInfo);
                qrCodeInfo.InvertImage = qrCodeSettings.InvertImage;
                qrCodeInfo.AutoExpand = qrCodeSettings.AutoExpand;
                qrCodeInfo.QRCodeSize = qrCodeSettings.QRCodeSize;
                // Error correction level, encoding mode and mask pattern are copied unchanged,
                // with no range check on this side.
                qrCodeInfo.ErrorCorrectionLevel = qrCodeSettings.ErrorCorrectionLevel;
                qrCodeInfo.EncodingMode = qrCodeSettings.EncodingMode;
                qrCodeInfo.MaskPattern = qrCodeSettings.MaskPattern;
                qrCodeInfo.QuietZone = qrCodeSettings.QuietZone;
                qrCodeInfo.QuietZoneWidth = qrCodeSettings.QuietZoneWidth;
                qrCodeInfo.BorderWidth = qrCodeSettings.BorderWidth;
                qrCodeInfo.IncludeOutline = (qrCodeSettings.MarkingOrder != (MarkingOrder.HatchOnly));
                int size = Marshal.SizeOf(qrCodeInfo);
                IntPtr intPtr = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(qrCodeInfo, intPtr, false);
                // Same contract as the DataMatrix call: zero means failure, and anything else is a
                // library-owned FillBufferInfo.
                IntPtr dataPtr = GenerateQRCode(barcodeHandle, intPtr);

                if (dataPtr != System.IntPtr.Zero)
                {
                    FillBufferInfo bufferInfo = (FillBufferInfo)Marshal.PtrToStructure(dataPtr, typeof(FillBufferInfo));
                    // Unlike the DataMatrix branch, this branch reads no CellRadius.
                    barcodeData.FilledDataType = bufferInfo.FillingShapeType;
                    double[] data = new double[bufferInfo.BufferLength];
                    Marshal.Copy(bufferInfo.FilledArray, data, 0, bufferInfo.BufferLength);
                    barcodeData.FilledData = ToFloatArray(data);
                    if (bufferInfo.OutlineBufferLength > 0)
                    {
                        double[] oudata = new double[bufferInfo.OutlineBufferLength];
                        Marshal.Copy(bufferInfo.OutlineBuffer, oudata, 0, bufferInfo.OutlineBufferLength);
                        barcodeData.OutlineData = ToFloatArray(oudata);
                    }
                    // The block is returned with the handle that produced it, after both arrays
                    // have been copied out.
                    FreeBarcodeData(barcodeHandle, dataPtr);
                }
                else
                {
                    barcodeData.FilledData = new float[0];
                    errorIndex = GetLastBarcodeError(barcodeHandle);
                }
                // The handle is released first, then the info and text blocks allocated in this
                // branch.
                ReleaseBarcodeHandle(barcodeHandle);
                Marshal.FreeHGlobal(intPtr);
                Marshal.FreeHGlobal(strPtr);
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.MicroQRCode)
            {
                // MicroQRCodeInfo gets the same field set as QRCodeInfo but is sent to
                // GenerateMicroQRCode.
                MicroQRCodeSettings microQRCodeSettings =
                    barcodeSettings as MicroQRCodeSettings;
                //首先使用内存分配barcodehandle
                IntPtr barcodeHandle = CreateBarcodeHandle();
                InitBarcode(barcodeHandle, 1000d);
                MicroQRCodeInfo qrCodeInfo = new MicroQRCodeInfo();
                string str = microQRCodeSettings.Text;
                char[] ch = ToNullTerminatedChars(str);
                IntPtr strPtr = Marshal.AllocHGlobal(ch.Length * 2 );
                Marshal.Copy(ch, 0, strPtr, ch.Length); 
                qrCodeInfo.DataString = strPtr;
                qrCodeInfo.Height = microQRCodeSettings.Height;
                // Same mapping as the QR setter: only Dot, Line and Helix write any fields.
                SetMicroQRCodeHatchPattern(microQRCodeSettings, qrCodeInfo);
                qrCodeInfo.InvertImage = microQRCodeSettings.InvertImage;
                qrCodeInfo.AutoExpand = microQRCodeSettings.AutoExpand;
                qrCodeInfo.QRCodeSize = microQRCodeSettings.QRCodeSize;
                qrCodeInfo.ErrorCorrectionLevel = microQRCodeSettings.ErrorCorrectionLevel;
                qrCodeInfo.EncodingMode = microQRCodeSettings.EncodingMode;
                qrCodeInfo.MaskPattern = microQRCodeSettings.MaskPattern;
                qrCodeInfo.QuietZone = microQRCodeSettings.QuietZone;
                qrCodeInfo.QuietZoneWidth = microQRCodeSettings.QuietZoneWidth;
                qrCodeInfo.BorderWidth = microQRCodeSettings.BorderWidth;
                qrCodeInfo.IncludeOutline =
                         (microQRCodeSettings.MarkingOrder != (MarkingOrder.HatchOnly));
                int size = Marshal.SizeOf(qrCodeInfo);
                IntPtr intPtr = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(qrCodeInfo, intPtr, false);
                // A zero result sends control to the error read below, using the same handle.
                IntPtr dataPtr = GenerateMicroQRCode(barcodeHandle, intPtr);
                if (dataPtr != System.IntPtr.Zero)
                {
                    FillBufferInfo bufferInfo = (FillBufferInfo)Marshal.PtrToStructure(dataPtr, typeof(FillBufferInfo));
                    barcodeData.FilledDataType = bufferInfo.FillingShapeType;
                    double[] data = new double[bufferInfo.BufferLength];
                    Marshal.Copy(bufferInfo.FilledArray, data, 0, bufferInfo.BufferLength);
                    barcodeData.FilledData = ToFloatArray(data);
                    if (bufferInfo.OutlineBufferLength > 0)
                    {
                        double[] oudata = new double[bufferInfo.OutlineBufferLength];
                        Marshal.Copy(bufferInfo.OutlineBuffer, oudata, 0, bufferInfo.OutlineBufferLength);
                        barcodeData.OutlineData = ToFloatArray(oudata);
                    }
                    // The outline and filled arrays are managed copies by this point, so the
                    // library block can be returned.
                    FreeBarcodeData(barcodeHandle, dataPtr);
                }
                else
                {
                    barcodeData.FilledData = new float[0];
                    errorIndex = GetLastBarcodeError(barcodeHandle);
                }
                // The same release order as the other two-dimensional branches.
                ReleaseBarcodeHandle(barcodeHandle);
                Marshal.FreeHGlobal(intPtr);
                Marshal.FreeHGlobal(strPtr);
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.PDF417)
            {
                // PDF417 follows the two-dimensional sequence and also sends a width, compaction,
                // hatching angle, print ratio and grid size.
                PDF417BarcodeSetting pdf417BarcodeSettings =
                     barcodeSettings as PDF417BarcodeSetting;
                //首先使用内存分配barcodehandle
                IntPtr barcodeHandle = CreateBarcodeHandle();
                InitBarcode(barcodeHandle, 1000d);
                PDF417BarcodeInfo pdf417BarcodeInfo = new PDF417BarcodeInfo();
                string str = pdf417BarcodeSettings.Text;
                char[] ch = ToNullTerminatedChars(str);
                IntPtr strPtr = Marshal.AllocHGlobal(ch.Length * 2);
                Marshal.Copy(ch, 0, strPtr, ch.Length );
                pdf417BarcodeInfo.DataString = strPtr;
                    pdf417BarcodeInfo.Height = pdf417BarcodeSettings.Height;
                // This is the first branch to send a Width as well as a Height.
                pdf417BarcodeInfo.Width = pdf417BarcodeSettings.Width;
                SetPDF417BarcodeHatchPattern(pdf417BarcodeSettings, pdf417BarcodeInfo);
               
                pdf417BarcodeInfo.InvertImage = pdf417BarcodeSettings.InvertImage;
                pdf417BarcodeInfo.AutoExpand = pdf417BarcodeSettings.AutoExpand;
                pdf417BarcodeInfo.QuietZone = pdf417BarcodeSettings.QuietZone;
                // The (int) casts truncate any fractional part toward zero before assignment: 2.9
                // becomes 2.
                pdf417BarcodeInfo.QuietZoneWidth = (int)pdf417BarcodeSettings.QuietZoneWidth;
                pdf417BarcodeInfo.BorderWidth = (int)pdf417BarcodeSettings.BorderWidth;
                pdf417BarcodeInfo.IncludeOutline =
                         (pdf417BarcodeSettings.MarkingOrder != (MarkingOrder.HatchOnly));
                pdf417BarcodeInfo.CompactMode = pdf417BarcodeSettings.CompactMode;
                // The error correction level is copied unchanged, with no range check on this
                // side.
                pdf417BarcodeInfo.ErrorCorrectionLevel =
                         pdf417BarcodeSettings.ErrorCorrectionLevel;
                pdf417BarcodeInfo.HatchingAngle = pdf417BarcodeSettings.HatchingAngle;
                pdf417BarcodeInfo.PrintRatio = pdf417BarcodeSettings.PrintRatio;
                // Column and row counts are copied unchanged, so the field name stays as spelled
                // on both sides.
                pdf417BarcodeInfo.NumberOfColomns = pdf417BarcodeSettings.NumberOfColomns;
                pdf417BarcodeInfo.NumberOfRows = pdf417BarcodeSettings.NumberOfRows;
                int size = Marshal.SizeOf(pdf417BarcodeInfo);
                IntPtr intPtr = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(pdf417BarcodeInfo, intPtr, false);
                // Zero again signals failure, and the error is read from this handle.
                IntPtr dataPtr = GeneratePdf417Barcode(barcodeHandle, intPtr);
                if (dataPtr != System.IntPtr.Zero)
                {
                    FillBufferInfo bufferInfo = (FillBufferInfo)Marshal.PtrToStructure(dataPtr, typeof(FillBufferInfo));
                    barcodeData.FilledDataType = bufferInfo.FillingShapeType;
                    double[] data = new double[bufferInfo.BufferLength];
                    Marshal.Copy(bufferInfo.FilledArray, data, 0, bufferInfo.BufferLength);
                    barcodeData.FilledData = ToFloatArray(data);
                    if (bufferInfo.OutlineBufferLength > 0)
                    {
                        double[] oudata = new double[bufferInfo.OutlineBufferLength];
                        Marshal.Copy(bufferInfo.OutlineBuffer, oudata, 0, bufferInfo.OutlineBufferLength);
                        barcodeData.OutlineData = ToFloatArray(oudata);
                    }
                    // The block is returned only after both arrays are copied out.
                    FreeBarcodeData(barcodeHandle, dataPtr);
                }
                else
                {
                    barcodeData.FilledData = new float[0];
                    errorIndex = GetLastBarcodeError(barcodeHandle);
                }
                // The handle is released before the two blocks allocated in this branch are freed.
                ReleaseBarcodeHandle(barcodeHandle);
                Marshal.FreeHGlobal(intPtr);
                Marshal.FreeHGlobal(strPtr);
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.MacroPDF417)
            {
                // Macro PDF417 sends every PDF417 field plus the segment data that ties this
                // symbol to others in a sequence.
                MacroPDF417BarcodeSetting macroPdf417BarcodeSettings =
                     barcodeSettings as MacroPDF417BarcodeSetting;
                //首先使用内存分配barcodehandle
                IntPtr barcodeHandle = CreateBarcodeHandle();
                InitBarcode(barcodeHandle, 1000d);
                MacroPDF417BarcodeInfo macroPdf417BarcodeInfo = new MacroPDF417BarcodeInfo();
                string str = macroPdf417BarcodeSettings.Text;
                char[] ch = ToNullTerminatedChars(str);
                IntPtr strPtr = Marshal.AllocHGlobal(ch.Length * 2);
                Marshal.Copy(ch, 0, strPtr, ch.Length);
                macroPdf417BarcodeInfo.DataString = strPtr;
                macroPdf417BarcodeInfo.Height = macroPdf417BarcodeSettings.Height;
                macroPdf417BarcodeInfo.Width = macroPdf417BarcodeSettings.Width;
                SetMacroPDF417BarcodeHatchPattern(macroPdf417BarcodeSettings,
                                                       macroPdf417BarcodeInfo);
                macroPdf417BarcodeInfo.InvertImage = macroPdf417BarcodeSettings.InvertImage;
                macroPdf417BarcodeInfo.AutoExpand = macroPdf417BarcodeSettings.AutoExpand;
                macroPdf417BarcodeInfo.QuietZone = macroPdf417BarcodeSettings.QuietZone;
                // Like plain PDF417, both widths are truncated to int before assignment.
                macroPdf417BarcodeInfo.QuietZoneWidth =
                         (int)macroPdf417BarcodeSettings.QuietZoneWidth;
                macroPdf417BarcodeInfo.BorderWidth =
                         (int)macroPdf417BarcodeSettings.BorderWidth;
                macroPdf417BarcodeInfo.IncludeOutline =
                         (macroPdf417BarcodeSettings.MarkingOrder != (MarkingOrder.HatchOnly));
                macroPdf417BarcodeInfo.CompactMode = macroPdf417BarcodeSettings.CompactMode;
                macroPdf417BarcodeInfo.ErrorCorrectionLevel =
                         macroPdf417BarcodeSettings.ErrorCorrectionLevel;
                macroPdf417BarcodeInfo.HatchingAngle = macroPdf417BarcodeSettings.HatchingAngle;
                macroPdf417BarcodeInfo.PrintRatio = macroPdf417BarcodeSettings.PrintRatio;
                macroPdf417BarcodeInfo.NumberOfColomns =
                         macroPdf417BarcodeSettings.NumberOfColomns;
                macroPdf417BarcodeInfo.NumberOfRows = macroPdf417BarcodeSettings.NumberOfRows;
                // Segment index, file ID, last-symbol flag and optional settings are copied
                // unchanged from the settings object.
                macroPdf417BarcodeInfo.SegmentIndex = macroPdf417BarcodeSettings.SegmentIndex;
                macroPdf417BarcodeInfo.FileID = macroPdf417BarcodeSettings.FileID;
                macroPdf417BarcodeInfo.LastSymbol = macroPdf417BarcodeSettings.LastSymbol;
                macroPdf417BarcodeInfo.MacroPdfOptionalSettings =
                         macroPdf417BarcodeSettings.MacroPdfOptionalSettings;
                int size = Marshal.SizeOf(macroPdf417BarcodeInfo);
                IntPtr intPtr = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(macroPdf417BarcodeInfo, intPtr, false);
                // Same zero-means-failure contract as the other generators.
                IntPtr dataPtr = GenerateMacroPdf417Barcode(barcodeHandle, intPtr);
                if (dataPtr != System.IntPtr.Zero)
                {
                    FillBufferInfo bufferInfo = (FillBufferInfo)Marshal.PtrToStructure(dataPtr, typeof(FillBufferInfo));
                    barcodeData.FilledDataType = bufferInfo.FillingShapeType;
                    double[] data = new double[bufferInfo.BufferLength];
                    Marshal.Copy(bufferInfo.FilledArray, data, 0, bufferInfo.BufferLength);
                    barcodeData.FilledData = ToFloatArray(data);
                    if (bufferInfo.OutlineBufferLength > 0)
                    {
                        double[] oudata = new double[bufferInfo.OutlineBufferLength];
                        Marshal.Copy(bufferInfo.OutlineBuffer, oudata, 0, bufferInfo.OutlineBufferLength);
                        barcodeData.OutlineData = ToFloatArray(oudata);
                    }
                    // The block goes back only after the managed copies exist.
                    FreeBarcodeData(barcodeHandle, dataPtr);
                }
                else
                {
                    barcodeData.FilledData = new float[0];
                    errorIndex = GetLastBarcodeError(barcodeHandle);
                }
                // The same cleanup order as the other two-dimensional branches.
                ReleaseBarcodeHandle(barcodeHandle);
                Marshal.FreeHGlobal(intPtr);
                Marshal.FreeHGlobal(strPtr);
            }
            else
            {
                // Linear symbologies get their native settings block from LinearBarcodeFactory
                // instead of one built here. This method frees that block with
                // Marshal.FreeHGlobal, so the factory's pointer must come from AllocHGlobal.
                LinearBarcodeSettings linearBarcodeSettings = barcodeSettings as LinearBarcodeSettings;
                IntPtr barInfo = LinearBarcodeFactory.CreateLinearBarcodeInfo(linearBarcodeSettings);
                // If the factory returns zero, no handle is created and nothing is generated.
                // errorIndex stays 0 and FilledData keeps BarcodeData's default.
                if (barInfo != System.IntPtr.Zero)
                {
                    string str = linearBarcodeSettings.Text;
                    char[] ch = ToNullTerminatedChars(str);
                    IntPtr strPtr = Marshal.AllocHGlobal(ch.Length * 2);
                    Marshal.Copy(ch, 0, strPtr, ch.Length);
                    // The handle is created after the text buffer and used without an InitBarcode
                    // call.
                    IntPtr barcodeHandle = CreateBarcodeHandle();

                    // The text goes as a separate argument here, not as a pointer inside the
                    // settings block.
                    IntPtr dataPtr = GenerateLinearBarcode(barcodeHandle, barInfo, strPtr);
                    if (dataPtr != System.IntPtr.Zero)
                    {
                        // The result is read in the same way as in the two-dimensional branches,
                        // with lengths counted in doubles.
                        FillBufferInfo bufferInfo = (FillBufferInfo)Marshal.PtrToStructure(dataPtr, typeof(FillBufferInfo));
                        barcodeData.FilledDataType = bufferInfo.FillingShapeType;
                        double[] doubleArray = new double[bufferInfo.BufferLength];
                        Marshal.Copy(bufferInfo.FilledArray, doubleArray, 0, bufferInfo.BufferLength);
                        barcodeData.FilledData = ToFloatArray(doubleArray);
                        if (bufferInfo.OutlineBufferLength > 0)
                        {
                            double[] outlineDoubleArray = new double[bufferInfo.OutlineBufferLength];
                            Marshal.Copy(bufferInfo.OutlineBuffer, outlineDoubleArray, 0, bufferInfo.OutlineBufferLength);
                            barcodeData.OutlineData = ToFloatArray(outlineDoubleArray);
                        }
                        // The block is returned with its own handle after both arrays have been
                        // copied.
                        FreeBarcodeData(barcodeHandle, dataPtr);
                    }
                    else
                    {
                        barcodeData.FilledData = new float[0];
                        // The error must be read before the handle is released on the next line.
                        errorIndex = GetLastBarcodeError(barcodeHandle);
                    }
                    ReleaseBarcodeHandle(barcodeHandle);
                    // Frees the factory's block and the text buffer after the handle is gone.
                    Marshal.FreeHGlobal(barInfo);
                    Marshal.FreeHGlobal(strPtr);
                }
            }
            // One BarcodeData is returned from every branch, and callers detect failure through
            // errorIndex or an empty FilledData.
            return barcodeData;
        }

        #region Set Hatch Pattern
        /// <summary>
        /// Maps the DataMatrix hatch pattern onto the info block. Line patterns pick one of four
        /// styles from two flags: Vertical with Serpentine gives SerpentineVertical, Vertical alone
        /// gives Vertical, Serpentine alone gives SerpentineHorizontal, and neither gives
        /// Horizontal. This is the only setter that handles Circle and DotCircle, and any pattern
        /// type not listed writes nothing.
        /// </summary>
        private static void SetDataMatrixHatchPattern(DataMatrixSettings dataMatrixSettings,
                                                        DataMatrixBarcodeInfo dataMatrixInfo)
        {
            switch (dataMatrixSettings.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.Dot:
                    dataMatrixInfo.HatchingType = BarcodeHatchStyle.Dot;
                    break;
                case BarcodeHatchPatternType.Line:
                    // The cast relies on BarcodeHatchPatternType matching the object's class. A
                    // mismatch gives null and throws on the property read.
                    if ((dataMatrixSettings.HatchPattern as LineBarcodeHatchPattern).Vertical)
                    {
                        if ((dataMatrixSettings.HatchPattern as LineBarcodeHatchPattern).Serpentine)
                        {
                            dataMatrixInfo.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        }
                        else
                        {
                            dataMatrixInfo.HatchingType = BarcodeHatchStyle.Vertical;
                        }
                    }
                    else
                    {
                        if ((dataMatrixSettings.HatchPattern as
                                           LineBarcodeHatchPattern).Serpentine)
                        {
                            dataMatrixInfo.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        }
                        else
                        {
                            dataMatrixInfo.HatchingType = BarcodeHatchStyle.Horizontal;
                        }
                    }
                    // Both line orientations take the same gap from LineSpace.
                    dataMatrixInfo.LineGap =
                              (dataMatrixSettings.HatchPattern as LineBarcodeHatchPattern).LineSpace;
                    break;
                // Helix has its own pattern class but writes its spacing into the same LineGap
                // field.
                case BarcodeHatchPatternType.Helix:
                    dataMatrixInfo.HatchingType = BarcodeHatchStyle.Helix;
                    dataMatrixInfo.LineGap =
                              (dataMatrixSettings.HatchPattern as HelixBarcodeHatchPattern).LineSpace;
                    break;
                // Circle sets only the radius, leaving DotsPerCircle as it was.
                case BarcodeHatchPatternType.Circle:
                    dataMatrixInfo.HatchingType = BarcodeHatchStyle.Circle;
                    dataMatrixInfo.CircleRadius =
                    (dataMatrixSettings.HatchPattern as CircleBarcodeHatchPattern).CircleRadius;
                    break;
                // DotCircle sets the radius and also the number of dots on each circle.
                case BarcodeHatchPatternType.DotCircle:
                    dataMatrixInfo.HatchingType = BarcodeHatchStyle.DotCircle;
                    dataMatrixInfo.CircleRadius =
                       (dataMatrixSettings.HatchPattern as DotCircleBarcodeHatchPattern).CircleRadius;
                    dataMatrixInfo.DotsPerCircle =
                          (dataMatrixSettings.HatchPattern as DotCircleBarcodeHatchPattern).DotsPerCircle;
                    break;
                // Types not listed leave HatchingType and the gap and circle fields unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// Same mapping as the DataMatrix setter for Dot, Line and Helix. Circle and DotCircle fall
        /// to default here and write nothing.
        /// </summary>
        private static void SetQRCodeHatchPattern(QRCodeSettings qrCodeSettings,
                                                       QRCodeInfo qrCodeInfo)
        {
            switch (qrCodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.Dot:
                    qrCodeInfo.HatchingType = BarcodeHatchStyle.Dot;
                    break;
                case BarcodeHatchPatternType.Line:
                    // A pattern whose class does not match the Line type makes this cast null, and
                    // the property read then throws.
                    if ((qrCodeSettings.HatchPattern as LineBarcodeHatchPattern).Vertical)
                    {
                        if ((qrCodeSettings.HatchPattern as LineBarcodeHatchPattern).Serpentine)
                        {
                            qrCodeInfo.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        }
                        else
                        {
                            qrCodeInfo.HatchingType = BarcodeHatchStyle.Vertical;
                        }
                    }
                    else
                    {
                        if ((qrCodeSettings.HatchPattern as
                                           LineBarcodeHatchPattern).Serpentine)
                        {
                            qrCodeInfo.HatchingType =
                                     BarcodeHatchStyle.SerpentineHorizontal;
                        }
                        else
                        {
                            qrCodeInfo.HatchingType = BarcodeHatchStyle.Horizontal;
                        }
                    }
                    // Both orientations share this gap.
                    qrCodeInfo.LineGap =
                               (qrCodeSettings.HatchPattern as LineBarcodeHatchPattern).LineSpace;
                    break;
                case BarcodeHatchPatternType.Helix:
                    qrCodeInfo.HatchingType = BarcodeHatchStyle.Helix;
                    qrCodeInfo.LineGap =
                                (qrCodeSettings.HatchPattern as HelixBarcodeHatchPattern).LineSpace;
                    break;
                // Types not listed, including Circle and DotCircle, leave the info's hatching
                // fields unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// Same Dot, Line and Helix mapping, applied to a MicroQRCodeInfo.
        /// </summary>
        private static void SetMicroQRCodeHatchPattern(
                                        MicroQRCodeSettings microQRCodeSettings,
                                        MicroQRCodeInfo qrCodeInfo)
        {
            switch (microQRCodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.Dot:
                    qrCodeInfo.HatchingType = BarcodeHatchStyle.Dot;
                    break;
                case BarcodeHatchPatternType.Line:
                    if ((microQRCodeSettings.HatchPattern as LineBarcodeHatchPattern).Vertical)
                    {
                        if ((microQRCodeSettings.HatchPattern as LineBarcodeHatchPattern).Serpentine)
                        {
                            qrCodeInfo.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        }
                        else
                        {
                            qrCodeInfo.HatchingType = BarcodeHatchStyle.Vertical;
                        }
                    }
                    else
                    {
                        if ((microQRCodeSettings.HatchPattern as
                                           LineBarcodeHatchPattern).Serpentine)
                        {
                            qrCodeInfo.HatchingType =
                                     BarcodeHatchStyle.SerpentineHorizontal;
                        }
                        else
                        {
                            qrCodeInfo.HatchingType = BarcodeHatchStyle.Horizontal;
                        }
                    }
                    // Both line orientations take their gap from LineSpace.
                    qrCodeInfo.LineGap =
                               (microQRCodeSettings.HatchPattern as LineBarcodeHatchPattern).LineSpace;
                    break;
                case BarcodeHatchPatternType.Helix:
                    qrCodeInfo.HatchingType = BarcodeHatchStyle.Helix;
                    qrCodeInfo.LineGap =
                                (microQRCodeSettings.HatchPattern as HelixBarcodeHatchPattern).LineSpace;
                    break;
                // Circle, DotCircle and any other type write nothing here.
                default:
                    break;
            }
        }

        /// <summary>
        /// Same Dot, Line and Helix mapping for PDF417. The separate HatchingAngle is set by the
        /// caller, not here.
        /// </summary>
        private static void SetPDF417BarcodeHatchPattern(PDF417BarcodeSetting pdf417BarcodeSettings,
                                                       PDF417BarcodeInfo pdf417BarcodeInfo)
        {
            switch (pdf417BarcodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.Dot:
                    pdf417BarcodeInfo.HatchingType = BarcodeHatchStyle.Dot;
                    break;
                case BarcodeHatchPatternType.Line:
                    if ((pdf417BarcodeSettings.HatchPattern as
                                       LineBarcodeHatchPattern).Vertical)
                    {
                        if ((pdf417BarcodeSettings.HatchPattern as
                                           LineBarcodeHatchPattern).Serpentine)
                        {
                            pdf417BarcodeInfo.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        }
                        else
                        {
                            pdf417BarcodeInfo.HatchingType = BarcodeHatchStyle.Vertical;
                        }
                    }
                    else
                    {
                        if ((pdf417BarcodeSettings.HatchPattern as
                                           LineBarcodeHatchPattern).Serpentine)
                        {
                            pdf417BarcodeInfo.HatchingType =
                                     BarcodeHatchStyle.SerpentineHorizontal;
                        }
                        else
                        {
                            pdf417BarcodeInfo.HatchingType =
                                     BarcodeHatchStyle.Horizontal;
                        }
                    }
                    // Both line orientations share this gap.
                    pdf417BarcodeInfo.LineGap =
                                 (pdf417BarcodeSettings.HatchPattern as
                                         LineBarcodeHatchPattern).LineSpace;
                    break;
                case BarcodeHatchPatternType.Helix:
                    pdf417BarcodeInfo.HatchingType = BarcodeHatchStyle.Helix;
                    pdf417BarcodeInfo.LineGap =
                                (pdf417BarcodeSettings.HatchPattern as
                                         HelixBarcodeHatchPattern).LineSpace;
                    break;
                // Pattern types not handled leave the hatching fields unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// Same Dot, Line and Helix mapping, applied to a MacroPDF417BarcodeInfo.
        /// </summary>
        private static void SetMacroPDF417BarcodeHatchPattern(
                                        MacroPDF417BarcodeSetting macroPdf417BarcodeSettings,
                                        MacroPDF417BarcodeInfo macroPdf417BarcodeInfo)
        {
            switch (macroPdf417BarcodeSettings.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.Dot:
                    macroPdf417BarcodeInfo.HatchingType = BarcodeHatchStyle.Dot;
                    break;
                case BarcodeHatchPatternType.Line:
                    if ((macroPdf417BarcodeSettings.HatchPattern as
                                       LineBarcodeHatchPattern).Vertical)
                    {
                        if ((macroPdf417BarcodeSettings.HatchPattern as
                                           LineBarcodeHatchPattern).Serpentine)
                        {
                            macroPdf417BarcodeInfo.HatchingType =
                                     BarcodeHatchStyle.SerpentineVertical;
                        }
                        else
                        {
                            macroPdf417BarcodeInfo.HatchingType =
                                     BarcodeHatchStyle.Vertical;
                        }
                    }
                    else
                    {
                        if ((macroPdf417BarcodeSettings.HatchPattern as
                                           LineBarcodeHatchPattern).Serpentine)
                        {
                            macroPdf417BarcodeInfo.HatchingType =
                                     BarcodeHatchStyle.SerpentineHorizontal;
                        }
                        else
                        {
                            macroPdf417BarcodeInfo.HatchingType =
                                     BarcodeHatchStyle.Horizontal;
                        }
                    }
                    // Both line orientations take their gap from LineSpace.
                    macroPdf417BarcodeInfo.LineGap =
                                 (macroPdf417BarcodeSettings.HatchPattern as
                                         LineBarcodeHatchPattern).LineSpace;
                    break;
                case BarcodeHatchPatternType.Helix:
                    macroPdf417BarcodeInfo.HatchingType = BarcodeHatchStyle.Helix;
                    macroPdf417BarcodeInfo.LineGap =
                                (macroPdf417BarcodeSettings.HatchPattern as
                                         HelixBarcodeHatchPattern).LineSpace;
                    break;
                // Any other pattern type writes nothing to the info.
                default:
                    break;
            }
        }
        #endregion
    }
}
