/*
 * Converts a barcode settings object into a native input structure, calls the native barcode
 * library to render it, and returns the resulting fill buffer as floats. GenerateBarcodeData picks
 * a branch by BarcodeType. Each branch initialises the library, turns the text into a
 * null-terminated UTF-16 buffer through Convert2Array, and fills a per-type info structure. A
 * Get_Pattern_Info overload maps the hatch pattern, and the structure is marshalled into unmanaged
 * memory for the matching export. The returned FillBufferInfo has its doubles copied out and
 * narrowed by Double2Float, the native result goes back through FreeBarcodeData, and the two
 * buffers the branch allocated are freed.
 */
using System;
using System.Runtime.InteropServices;
using Lorderia.Framework.Barcode;


namespace Lorderia.Framework.Native
{
    /// <summary>
    /// Static-only wrapper: the private constructor blocks instances and the class keeps no fields,
    /// so calls share no managed state.
    /// </summary>
    public sealed class BarcodeNativeMethods
    {
        #region DLL import

        /// <summary>
        /// Each generator export takes a pointer to a marshalled info structure and returns a
        /// pointer to a FillBufferInfo block, which the caller later hands back to FreeBarcodeData.
        /// </summary>
        [DllImport("Lorderia.Barcode.dll",
            EntryPoint = "GenerateLinearBarcode", CharSet = CharSet.Ansi)]
        static extern IntPtr GenerateLinearBarcode(IntPtr m_IntPtr);

        [DllImport("Lorderia.Barcode.dll",
            EntryPoint = "GenerateDataMatrixBarcode", CharSet = CharSet.Ansi)]
        static extern IntPtr GenerateDataMatrixBarcode(IntPtr m_IntPtr2);

        [DllImport("Lorderia.Barcode.dll",
            EntryPoint = "GenerateQRCode", CharSet = CharSet.Ansi)]
        static extern IntPtr GenerateQRCode(IntPtr m_IntPtr3);

        /// <summary>
        /// GenerateBarcodeData calls this with 1000 at the start of every branch, before the input
        /// structure is built.
        /// </summary>
        [DllImport("Lorderia.Barcode.dll",
            EntryPoint = "InitBarcode", CharSet = CharSet.Ansi)]
        static extern void InitBarcode(double m_double);

        /// <summary>
        /// Releases a result pointer returned by one of the three generator exports; it is called
        /// only after that result's double buffer has been copied into managed memory.
        /// </summary>
        [DllImport("Lorderia.Barcode.dll",
            EntryPoint = "FreeBarcodeData", CharSet = CharSet.Ansi)]
        static extern void FreeBarcodeData(IntPtr m_IntPtr4 );

        #endregion

        /// <summary>
        /// 创建新实例<see cref=" Lorderia.Framework.Native.BarcodeNativeMethods"/>.
        /// </summary>
        private BarcodeNativeMethods()
        {
        }

        /// <summary>
        /// 字符转换
        /// </summary>
        /// <param name="strVal">输入字符串</param>
        /// <returns>输出字符串</returns>
        private static char[] Convert2Array(string strVal)
        {
            // Appends the CCulture string, then overwrites the last character of the combined text
            // with '\0' so the native side gets a null-terminated array; the array length is the
            // original length plus the length of the appended string.
            strVal += CCulture.GetString(2);
            char[] charVal = strVal.ToCharArray();
            charVal[strVal.Length - 1] = '\0';
            return charVal;
        }

        private static float[] Double2Float(double[] doubleArray)
        {
            // Narrowing copy: each double is cast to float, so values lose precision beyond about
            // seven significant digits and magnitudes outside float range become infinity; an
            // empty input gives an empty output.
            float[] floatArray =new float[doubleArray.Length];
            
            for(int i=0;i<doubleArray.Length;i++)
            {
                floatArray[i]=(float)doubleArray[i];
            }

            return floatArray;
        }

        /// <summary>
        /// 生成二维码
        /// </summary>
        /// <param name="barcodeSettings">参数设置</param>
        /// <returns>返回结果</returns>
        /// <seealso cref="Lorderia.Framework.Barcode.DataMatrixSettings"/>
        public static BarcodeData GenerateBarcodeData(BarcodeSettings barcodeSettings)
        {
            // Dispatch uses BarcodeType alone: DataMatrix and QRCode have their own branches and
            // every other type falls to the linear branch, so the settings object must be the
            // matching subclass, or the as-cast yields null and the first property read throws
            // NullReferenceException.
            BarcodeData data = new BarcodeData();
            IntPtr returnDataPtr = IntPtr.Zero;
            if (barcodeSettings.BarcodeType == BarcodeType.DataMatrix)
            {
                DataMatrixSettings dataMatrixSetting = barcodeSettings as DataMatrixSettings;

                InitBarcode(1000d);

                DataMatrixBarcodeInfo dataMatrixBarcodeInfo = new DataMatrixBarcodeInfo();

                string tmpStr = dataMatrixSetting.Text;
                char[] tmpArray = Convert2Array(tmpStr);
                // Two bytes per element because Marshal.Copy writes each char as one UTF-16 unit,
                // e.g. a 4-element array needs 8 bytes; this buffer must stay allocated until
                // after the native call, because the info structure stores only its address.
                IntPtr tmpPtr = Marshal.AllocCoTaskMem(tmpArray.Length * 2);
                Marshal.Copy(tmpArray, 0, tmpPtr, tmpArray.Length);

                dataMatrixBarcodeInfo.DataString = tmpPtr;
                dataMatrixBarcodeInfo.Height = dataMatrixSetting.Height;
                // Format and MatrixSize come from the DataMatrix-specific settings; the remaining
                // fields match those set in the other two branches.
                dataMatrixBarcodeInfo.Format = dataMatrixSetting.DataMatrixFormat;
                // Sets HatchingType and, for line and helix patterns, LineGap from the settings'
                // hatch pattern.
                Get_Pattern_Info(dataMatrixSetting, dataMatrixBarcodeInfo);
                dataMatrixBarcodeInfo.InvertImage = dataMatrixSetting.InvertImage;
                dataMatrixBarcodeInfo.MatrixSize = dataMatrixSetting.DataMatrixSize;
                dataMatrixBarcodeInfo.AutoExpand = dataMatrixSetting.AutoExpand;
                dataMatrixBarcodeInfo.QuietZone = dataMatrixSetting.QuietZone;
                dataMatrixBarcodeInfo.QuietZoneWidth = dataMatrixSetting.QuietZoneWidth;
                dataMatrixBarcodeInfo.BorderWidth = dataMatrixSetting.BorderWidth;

                // The info structure is copied into its own unmanaged block sized by
                // Marshal.SizeOf; fDeleteOld is false because the block is freshly allocated and
                // holds nothing to release.
                int stsize = Marshal.SizeOf(dataMatrixBarcodeInfo);
                IntPtr stptr = Marshal.AllocCoTaskMem(stsize);

                Marshal.StructureToPtr(dataMatrixBarcodeInfo, stptr, false);
                
                returnDataPtr = GenerateDataMatrixBarcode(stptr);

                // The returned pointer is read as a FillBufferInfo before the try block, so an
                // exception raised here is not caught by the catch below.
                FillBufferInfo fillBufferInfo = (FillBufferInfo)Marshal.PtrToStructure(returnDataPtr, typeof(FillBufferInfo));

                try
                {
                    data.FilledDataType = fillBufferInfo.FillingShapeType;

                    // BufferLength counts doubles, not bytes, in the native array that FilledArray
                    // points to; a length of 0 gives an empty array.
                    double[] bufDouble = new double[fillBufferInfo.BufferLength];
                    Marshal.Copy(fillBufferInfo.FilledArray, bufDouble, 0, fillBufferInfo.BufferLength);

                    // The native result is released only after its doubles have been copied, since
                    // FilledArray points into memory owned by that result.
                    FreeBarcodeData(returnDataPtr);

                    data.FilledData = Double2Float(bufDouble);
                }
                catch
                {
                    // Any exception in the copy or conversion is swallowed: the method still
                    // returns, with an empty FilledData array, and FilledDataType may already hold
                    // the value read from the native block.
                    float[] floatArray = new float[0];

                    data.FilledData = floatArray;
                }
                finally
                {
                    // Both buffers this branch allocated are freed whether or not the copy
                    // succeeded; the native result is released separately through FreeBarcodeData.
                    Marshal.FreeCoTaskMem(stptr);
                    Marshal.FreeCoTaskMem(tmpPtr);
                }

                return data;
            }
            else if (barcodeSettings.BarcodeType == BarcodeType.QRCode)
            {
                // Same sequence as the DataMatrix branch; the QR structure also carries size,
                // error-correction level, encoding mode and mask pattern, and has no Format field.
                QRCodeSettings qrCodeSetting = barcodeSettings as QRCodeSettings;

                InitBarcode(1000d);

                QRCodeInfo qrCodeInfo = new QRCodeInfo();

                string tmpStr = qrCodeSetting.Text;
                char[] tmpArray = Convert2Array(tmpStr);
                IntPtr tmpPtr = Marshal.AllocCoTaskMem(tmpArray.Length * 2);
                Marshal.Copy(tmpArray, 0, tmpPtr, tmpArray.Length);

                qrCodeInfo.DataString = tmpPtr;
                qrCodeInfo.Height = qrCodeSetting.Height;
                Get_Pattern_Info(qrCodeSetting, qrCodeInfo);
                qrCodeInfo.InvertImage = qrCodeSetting.InvertImage;
                qrCodeInfo.AutoExpand = qrCodeSetting.AutoExpand;
                qrCodeInfo.QRCodeSize = qrCodeSetting.QRCodeSize;
                qrCodeInfo.ErrorCorrectionLevel = qrCodeSetting.ErrorCorrectionLevel;
                qrCodeInfo.EncodingMode = qrCodeSetting.EncodingMode;
                qrCodeInfo.MaskPattern = qrCodeSetting.MaskPattern;
                qrCodeInfo.QuietZone = qrCodeSetting.QuietZone;
                qrCodeInfo.QuietZoneWidth = qrCodeSetting.QuietZoneWidth;
                qrCodeInfo.BorderWidth = qrCodeSetting.BorderWidth;

                int stsize = Marshal.SizeOf(qrCodeInfo);
                IntPtr stptr = Marshal.AllocCoTaskMem(stsize);
                
                Marshal.StructureToPtr(qrCodeInfo, stptr, false);

                returnDataPtr = GenerateQRCode(stptr);

                // The result is read with the same FillBufferInfo layout used by the DataMatrix
                // branch, so all three exports must return that layout.
                FillBufferInfo fillBufferInfo = (FillBufferInfo)Marshal.PtrToStructure(returnDataPtr, typeof(FillBufferInfo));

                try
                {
                    data.FilledDataType = fillBufferInfo.FillingShapeType;

                    double[] bufDouble = new double[fillBufferInfo.BufferLength];
                    Marshal.Copy(fillBufferInfo.FilledArray, bufDouble, 0, fillBufferInfo.BufferLength);

                    FreeBarcodeData(returnDataPtr);

                    data.FilledData = Double2Float(bufDouble);
                }
                catch
                {
                    float[] floatArray = new float[0];

                    data.FilledData = floatArray;
                }
                finally
                {
                    Marshal.FreeCoTaskMem(stptr);
                    Marshal.FreeCoTaskMem(tmpPtr);
                }

                return data;
            }
            else
            {
                // Fallback for every BarcodeType that is neither DataMatrix nor QRCode; the type
                // value itself is copied into BarType, and only this structure carries Width and
                // PrintRatio.
                LinearBarcodeSettings linearBarcodeSet = barcodeSettings as LinearBarcodeSettings;

                InitBarcode(1000d);

                LinearBarcodeInfo t_LinearBarcodeInfo = new LinearBarcodeInfo();

                string tmpStr = linearBarcodeSet.Text;
                char[] tmpArray = Convert2Array(tmpStr);
                IntPtr tmpPtr = Marshal.AllocCoTaskMem(tmpArray.Length * 2);
                Marshal.Copy(tmpArray, 0, tmpPtr, tmpArray.Length);

                t_LinearBarcodeInfo.DataString = tmpPtr;
                t_LinearBarcodeInfo.Height = linearBarcodeSet.Height;
                t_LinearBarcodeInfo.Width = linearBarcodeSet.Width;
                t_LinearBarcodeInfo.BarType = linearBarcodeSet.BarcodeType;
                Get_Pattern_Info(linearBarcodeSet, t_LinearBarcodeInfo);
                t_LinearBarcodeInfo.InvertImage = linearBarcodeSet.InvertImage;
                t_LinearBarcodeInfo.PrintRatio = linearBarcodeSet.PrintRatio;
                t_LinearBarcodeInfo.QuietZone = linearBarcodeSet.QuietZone;
                t_LinearBarcodeInfo.QuietZoneWidth = linearBarcodeSet.QuietZoneWidth;
                t_LinearBarcodeInfo.BorderWidth = linearBarcodeSet.BorderWidth;

                int stsize = Marshal.SizeOf(t_LinearBarcodeInfo);
                IntPtr stptr = Marshal.AllocCoTaskMem(stsize);
                
                Marshal.StructureToPtr(t_LinearBarcodeInfo, stptr, false);

                returnDataPtr = GenerateLinearBarcode(stptr);

                // Read before the try block as in the other branches; the copy, release and
                // narrowing that follow match them step for step.
                FillBufferInfo fillBufferInfo = (FillBufferInfo)Marshal.PtrToStructure(returnDataPtr, typeof(FillBufferInfo));

                try
                {
                    data.FilledDataType = fillBufferInfo.FillingShapeType;

                    double[] bufDouble = new double[fillBufferInfo.BufferLength];
                    Marshal.Copy(fillBufferInfo.FilledArray, bufDouble, 0, fillBufferInfo.BufferLength);

                    FreeBarcodeData(returnDataPtr);

                    data.FilledData = Double2Float(bufDouble);
                }
                catch
                {
                    float[] floatArray = new float[0];

                    data.FilledData = floatArray;
                }

                // Here the two input buffers are freed after the try/catch instead of in a finally
                // block; because the catch swallows exceptions from the copy, these lines are
                // still reached when the copy fails.
                Marshal.FreeCoTaskMem(stptr);
                Marshal.FreeCoTaskMem(tmpPtr);

                return data;
            }

        }

        /// <summary>
        /// 得到二维码的填充形式
        /// </summary>
        /// <param name="ADataMatrixSetting">参数设置</param>
        /// <param name="ADataMatrixBarcodeInfo">二维码信息</param>
        private static void Get_Pattern_Info(DataMatrixSettings ADataMatrixSetting, DataMatrixBarcodeInfo ADataMatrixBarcodeInfo)
        {
            // Maps the pattern onto the flat native style. For Line the Vertical and Serpentine
            // flags pick one of four styles, e.g. Vertical true and Serpentine false gives
            // Vertical, and LineSpace is copied into LineGap. Helix also copies LineSpace, while
            // Dot sets only the style and leaves LineGap at its prior value. A pattern type not
            // listed leaves HatchingType unchanged. The as-casts require HatchPattern to be the
            // subclass matching its type, or they return null and the property read throws.
            switch (ADataMatrixSetting.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.Line:

                    if ((ADataMatrixSetting.HatchPattern as LineBarcodeHatchPattern).Vertical)
                    {
                        if ((ADataMatrixSetting.HatchPattern as LineBarcodeHatchPattern).Serpentine)
                        {
                            ADataMatrixBarcodeInfo.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        }
                        else
                        {
                            ADataMatrixBarcodeInfo.HatchingType = BarcodeHatchStyle.Vertical;
                        }
                    }
                    else
                    {
                        if ((ADataMatrixSetting.HatchPattern as LineBarcodeHatchPattern).Serpentine)
                        {
                            ADataMatrixBarcodeInfo.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        }
                        else
                        {
                            ADataMatrixBarcodeInfo.HatchingType = BarcodeHatchStyle.Horizontal;
                        }
                    }
                    // Set once after the nested choice, so all four line styles take the same gap
                    // from LineSpace.
                    ADataMatrixBarcodeInfo.LineGap = (ADataMatrixSetting.HatchPattern as LineBarcodeHatchPattern).LineSpace;
                    break;
                case BarcodeHatchPatternType.Helix:
                    ADataMatrixBarcodeInfo.HatchingType = BarcodeHatchStyle.Helix;
                    ADataMatrixBarcodeInfo.LineGap = (ADataMatrixSetting.HatchPattern as HelixBarcodeHatchPattern).LineSpace;
                    break;
                case BarcodeHatchPatternType.Dot:
                    ADataMatrixBarcodeInfo.HatchingType = BarcodeHatchStyle.Dot;
                    break;
            }
        }

        /// <summary>
        /// 得到线型条码的填充形式
        /// </summary>
        /// <param name="t_LinearBarcodeSet">参数设置</param>
        /// <param name="t_LinearBarcodeInfo">线型条码信息</param>
        private static void Get_Pattern_Info(LinearBarcodeSettings t_LinearBarcodeSet, LinearBarcodeInfo t_LinearBarcodeInfo)
        {
            // Same mapping for linear barcodes, e.g. Line with Vertical false and Serpentine true
            // gives SerpentineHorizontal, while Helix gives Helix with LineGap taken from the
            // helix pattern's LineSpace.
            switch (t_LinearBarcodeSet.HatchPattern.BarcodeHatchPatternType)
            {
                case BarcodeHatchPatternType.Line:

                    if ((t_LinearBarcodeSet.HatchPattern as LineBarcodeHatchPattern).Vertical)
                    {
                        if ((t_LinearBarcodeSet.HatchPattern as LineBarcodeHatchPattern).Serpentine)
                        {
                            t_LinearBarcodeInfo.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        }
                        else
                        {
                            t_LinearBarcodeInfo.HatchingType = BarcodeHatchStyle.Vertical;
                        }
                    }
                    else
                    {
                        if ((t_LinearBarcodeSet.HatchPattern as LineBarcodeHatchPattern).Serpentine)
                        {
                            t_LinearBarcodeInfo.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        }
                        else
                        {
                            t_LinearBarcodeInfo.HatchingType = BarcodeHatchStyle.Horizontal;
                        }
                    }
                    t_LinearBarcodeInfo.LineGap = (t_LinearBarcodeSet.HatchPattern as LineBarcodeHatchPattern).LineSpace;
                    break;
                case BarcodeHatchPatternType.Helix:
                    t_LinearBarcodeInfo.HatchingType = BarcodeHatchStyle.Helix;
                    // HelixBarcodeHatchPattern has its own LineSpace, read through a separate
                    // as-cast from the one used for line patterns.
                    t_LinearBarcodeInfo.LineGap = (t_LinearBarcodeSet.HatchPattern as HelixBarcodeHatchPattern).LineSpace;
                    break;
                case BarcodeHatchPatternType.Dot:
                    t_LinearBarcodeInfo.HatchingType = BarcodeHatchStyle.Dot;
                    break;
            }
        }

        /// <summary>
        /// 得到快速响应码的填充形式
        /// </summary>
        /// <param name="t_QRCodeSet">参数设置</param>
        /// <param name="t_QRCodeInfo">快速响应码信息</param>
        private static void Get_Pattern_Info(QRCodeSettings t_QRCodeSet, QRCodeInfo t_QRCodeInfo)
        {
            // Same mapping as the other overloads.
            switch (t_QRCodeSet.HatchPattern.BarcodeHatchPatternType)
            {
                // Line with both flags true gives SerpentineVertical; the gap again comes from the
                // line pattern's LineSpace.
                case BarcodeHatchPatternType.Line:

                    if ((t_QRCodeSet.HatchPattern as LineBarcodeHatchPattern).Vertical)
                    {
                        if ((t_QRCodeSet.HatchPattern as LineBarcodeHatchPattern).Serpentine)
                        {
                            t_QRCodeInfo.HatchingType = BarcodeHatchStyle.SerpentineVertical;
                        }
                        else
                        {
                            t_QRCodeInfo.HatchingType = BarcodeHatchStyle.Vertical;
                        }
                    }
                    else
                    {
                        if ((t_QRCodeSet.HatchPattern as LineBarcodeHatchPattern).Serpentine)
                        {
                            t_QRCodeInfo.HatchingType = BarcodeHatchStyle.SerpentineHorizontal;
                        }
                        else
                        {
                            t_QRCodeInfo.HatchingType = BarcodeHatchStyle.Horizontal;
                        }
                    }
                    t_QRCodeInfo.LineGap = (t_QRCodeSet.HatchPattern as LineBarcodeHatchPattern).LineSpace;
                    break;
                case BarcodeHatchPatternType.Helix:
                    t_QRCodeInfo.HatchingType = BarcodeHatchStyle.Helix;
                    t_QRCodeInfo.LineGap = (t_QRCodeSet.HatchPattern as HelixBarcodeHatchPattern).LineSpace;
                    break;
                // Dot sets only HatchingType, so LineGap keeps whatever value the QRCodeInfo
                // already held.
                case BarcodeHatchPatternType.Dot:
                    t_QRCodeInfo.HatchingType = BarcodeHatchStyle.Dot;
                    break;
            }
        }

    }
}
