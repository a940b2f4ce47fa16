/*
 * Reads a relief height-map file and adds it to the document as one height-map shape on a new
 * layer. ReadData resets state and adds the layer. initializeAndRunInternalReader then drives the
 * parse: gotStartBinDataPos skips a text preamble up to the 0x1A byte, and
 * getHeaderInfoAndJumpToBinaryPos fills RlfFileInformation and works out where the cell data
 * begins. getFileHeadAndRLF decodes a run-length mask of cells that carry heights, and
 * getHeightValueOut reads a 16-bit value for each marked cell before generateHeightMap builds the
 * shape. m_StartPos is the shared byte-position counter, and each header helper must advance it so
 * the later Seek lands on the right byte.
 */
using System;
using System.Text;
using System.IO;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Framework.Reader;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using Ixtador.Conversion.Files.Readers.Rlf;

namespace Ixtador.Conversion.Files.Readers
{
    /// <summary>
    /// Relief Data (.rlf) Reader.
    /// </summary>
    [FileConversionComponent(ConversionType.Read, typeof(RlfReader), "RLF")]
    public sealed class RlfReader : FileReader, IDisposable
    {
        #region Local variables

        // reader
        BinaryReader m_Reader;

        // Position of start of binary data
        private int m_StartPos = 0;

        // Header Information for RLF
        private RlfFileInformation m_FileInformation;

        // Indicate the reading should be end
        private bool m_TerminateReading = false;

        #endregion

        #region Constructors

        /// <summary>
        /// One header object is created per reader and exposed through FileInformationInstance, so
        /// values filled during parsing are visible through the base class after a read.
        /// </summary>
        public RlfReader()
        {
            m_FileInformation = new RlfFileInformation();
            FileInformationInstance = m_FileInformation;
        }

        #endregion

        #region public method declarations

        /// <summary>
        /// Read RLF image file which is in the specified path
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        protected override bool ReadFile(string filePath)
        {
            // A missing file throws FileReadingException. The FileStream is closed in finally
            // whether reading succeeds or throws.
            FileStream fileStream = null;
            bool isSuccessReading = false;
            if (File.Exists(filePath))
            {
                try
                {
                    fileStream = new FileStream(filePath, FileMode.Open);

                    m_Reader = new BinaryReader(fileStream, Encoding.UTF8);

                    isSuccessReading = ReadData();
                }
                catch (IOException excep)
                {
                    throw;
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
            }
            else
            {
                throw new FileReadingException("The file is not valid");
            }

            return isSuccessReading;
        }

        /// <summary>
        /// Read RLF image file which is in the specifed stream
        /// </summary>
        /// <param name="stream">Reference to the stream of RLF Reader.</param>
        protected override bool ReadFile(Stream stream)
        {
            // ReadData closes the BinaryReader, which by default also closes the caller's stream.
            bool isSuccessReading = false;
            try
            {
                m_Reader = new BinaryReader(stream, Encoding.UTF8);

                isSuccessReading = ReadData();
            }
            catch (IOException excep)
            {
                throw;
            }

            return isSuccessReading;
        }

        #endregion

        #region private method declarations

        /// <summary>
        /// Reading RLF file
        /// </summary>
        /// <returns></returns>
        private bool ReadData()
        {
            // Flags and position are reset so a reader used more than once starts from the
            // beginning each time.
            bool isReadingSucceed = false;
            m_TerminateReading = false;
            m_StartPos = 0;

            if (DocumentOfShapes != null)
            {
                // The layer is added before parsing because getHeightValueOut puts the shape into
                // LayerList[0]; that is this layer only when the document had no layers before.
                IxtadorLayer layer = new IxtadorLayer();
                layer.LayerName = "RlfHeightMap";
                DocumentOfShapes.LayerList.Add(layer);

                try
                {
                    initializeAndRunInternalReader();

                    // Success needs both that the encoding byte was zero and that the context was
                    // not cancelled.
                    if (m_TerminateReading == false)
                    {
                        isReadingSucceed = true;
                    }

                    // Cancel reading
                    if (FileReaderContext != null
                        && FileReaderContext.IsCanceled == true)
                    {
                        isReadingSucceed = false;
                    }
                }
                catch (IOException excep)
                {
                    throw;
                }
            }
            else
            {
                throw new FileReadingException("The file data is not valid");
            }
            
            // Close the stream
            if (m_Reader != null)
            {
                m_Reader.Close();
            }

            return isReadingSucceed;
        }

        /// <summary>
        /// Run internal reader
        /// </summary>
        private void initializeAndRunInternalReader()
        {
            int binDataLen = 0;
            UInt16[] binData;
            Byte encodingVal = 0;

            // get the actual image data into relief buffer
            getFileHeadAndRLF(out binData, out binDataLen);

            // lets check if the data has compression it could be uncompressed or compressed with RLE.
            encodingVal = m_Reader.ReadByte();

            // Encoded data is not supported
            if (encodingVal != 0)
            {
                // A nonzero encoding byte means the heights are encoded, so getHeightValueOut
                // builds no shape and ReadData returns false.
                m_TerminateReading = true;
            }

            // end the procedure
            getHeightValueOut(binData, binDataLen);
        }

        /// <summary>
        /// RLF file case, currently offset of reading should be moved to the start of binary data
        /// </summary>
        private void gotStartBinDataPos()
        {
            #region Read 0x1A value until finding

            // Counts the characters before 0x1A, then steps past it. For the preamble "RLF"
            // followed by 0x1A, there are three increments plus one, giving offset 4. The count
            // assumes each preamble character is one byte.
            while (m_Reader.ReadChar() != 0x1A)
            {
                m_StartPos++;
            }
            m_StartPos++;

            #endregion

            #region Move to absolute position of 0x1a

            // Seeking to the absolute offset puts the stream just after the 0x1A byte before the
            // header fields are read.
            m_Reader.BaseStream.Seek(m_StartPos, SeekOrigin.Begin);

            #endregion
        }

        /// <summary>
        /// Get and save RLF file header
        /// </summary>
        private void getHeaderInfoAndJumpToBinaryPos()
        {
            // Header order is two version bytes, then reserved, width and height as big-endian
            // 16-bit values, the mm flag, five length-prefixed text floats, the format and
            // compression bytes, and the 16-bit relief offset.
            m_FileInformation.Vermajor = m_Reader.ReadByte();
            m_FileInformation.Verminor = m_Reader.ReadByte();
            m_FileInformation.Reserved = readInt16Value();
            m_FileInformation.HeightMapWidth = readInt16Value();
            m_FileInformation.HeightMapHeight = readInt16Value();
            m_FileInformation.UseMM = (byte)m_Reader.ReadByte();
            m_FileInformation.ImageRealWidth = readFloatValue();
            m_FileInformation.ImageRealHeight = readFloatValue();
            m_FileInformation.MaxHeight = readFloatValue();
            m_FileInformation.MinimumHeight = readFloatValue();
            m_FileInformation.Scale = readFloatValue();
            m_FileInformation.FormatData = (byte)m_Reader.ReadByte();
            m_FileInformation.Compression = (byte)m_Reader.ReadByte();
            m_FileInformation.ReliefDataOffsets = readInt16Value();

            // Adds the 13 fixed-size bytes that ReadByte and readInt16Value do not count: 2
            // version, 6 for reserved, width and height, 1 mm flag, 1 format, 1 compression and 2
            // offset. readFloatValue has already counted its own bytes.
            m_StartPos += 13;

            // The target is measured from the end of the offset field and fixed before the
            // optional X/Y/Z floats are read. Those floats lie inside the skipped span, and their
            // advances are overwritten below. For example, position 40 with offset 20 gives 60.
            int toJumpOffset = m_StartPos + m_FileInformation.ReliefDataOffsets;

            if (m_FileInformation.ReliefDataOffsets > 0)
            {
                m_FileInformation.XOffset = readFloatValue();
                m_FileInformation.YOffset = readFloatValue();
                m_FileInformation.ZOffset = readFloatValue();
            }

            m_StartPos = toJumpOffset;
        }

        /// <summary>
        /// Decode RLF logic
        /// </summary>
        /// <param name="binData"></param>
        /// <param name="binDataLen"></param>
        private void getHeightValueOut(UInt16[] binData, int binDataLen)
        {
            if (m_TerminateReading == false)
            {
                int fileIdx = 0;
                for (int idx = 0; idx < binDataLen; idx++)
                {
                    // Cells the mask set to 1 take their height from the next 16-bit value, read
                    // little-endian by BinaryReader, unlike the header integers. Unmarked cells
                    // stay 0. For a mask of 0,1,1, two values are read into cells 1 and 2.
                    if (binData[fileIdx] != 0)
                    {
                        // 16 bit
                        UInt16 val = (UInt16)m_Reader.ReadInt16();

                        binData[fileIdx++] = val;
                    }
                    else
                    {
                        fileIdx++;
                    }
                }

                IxtadorHeightMap heightMapShape = generateHeightMap(binData);
                if (heightMapShape != null)
                {
                    DocumentOfShapes.LayerList[0].ShapeList.Add(heightMapShape);
                }
            }
        }

        /// <summary>
        /// Get and handle image informatio of the file
        /// </summary>
        /// <param name="binData"></param>
        /// <param name="binDataLen"></param>
        private void getFileHeadAndRLF(out UInt16[] binData, out int binDataLen)
        {
            int curPos = 0;
            byte cntVal = 0;

            // Order matters: the preamble is skipped, then the header is read, and only then can
            // the buffer be sized from width times height.
            gotStartBinDataPos();
            getHeaderInfoAndJumpToBinaryPos();

            // Calculate the actual size to be buffered
            binDataLen = m_FileInformation.HeightMapHeight * m_FileInformation.HeightMapWidth;

            // Buffer the actual data
            binData = new UInt16[binDataLen];

            // move to start of binary data
            m_Reader.BaseStream.Seek(m_StartPos, SeekOrigin.Begin);

            // The decode data buffer!
            while (curPos < binData.Length)
            {
                // Cancelling here leaves the mask partly decoded. ReadData then reports false
                // through the same context check.
                if (FileReaderContext != null
                    && FileReaderContext.IsCanceled == true)
                {
                    return;
                }

                // A set high bit marks the next low-7-bit count of cells with 1, stopping at the
                // buffer end. A clear high bit skips that many cells, leaving them 0. For example,
                // 0x83 marks 3 cells and 0x05 skips 5, while 0x80 or 0x00 advance nothing.
                cntVal = m_Reader.ReadByte();
                m_StartPos++;
                byte charVal = (byte)(cntVal & 0x7F);

                if ((cntVal & 0x80) != 0)
                {
                    for (int fillToCp = 0; fillToCp < charVal && curPos < binData.Length; fillToCp++)
                    {
                        binData[curPos++] = 1;
                    }
                }
                else
                {
                    // A skip can carry curPos past the end, which simply ends the loop.
                    curPos += charVal;
                }
            }
        }

        /// <summary>
        /// Create instance of height map shape using RLF file height datas
        /// </summary>
        /// <param name="binData"></param>
        /// <returns></returns>
        private IxtadorHeightMap generateHeightMap(UInt16[] binData)
        {
            // Starting min at ushort.MaxValue and max at 0 lets the first cell set both. An
            // all-zero map gives 0 and 0, and a map with zero width or height leaves 65535 and 0.
            int minVal = ushort.MaxValue;
            int maxVal = 0;
            int heightMapCnt = m_FileInformation.HeightMapWidth *
                m_FileInformation.HeightMapHeight;
            for (int idx = 0; idx < heightMapCnt; idx++)
            {
                minVal = minVal > binData[idx] ? binData[idx] : minVal;
                maxVal = maxVal < binData[idx] ? binData[idx] : maxVal;
            }
            m_FileInformation.MaxDepth = maxVal;
            m_FileInformation.MinDepth = minVal;

            IxtadorHeightMap heightMapShape =
                (IxtadorHeightMap)ShapeFactory.CreateShape(IxtadorShapeType.IxtadorShapeType_HeightMap);
            heightMapShape.InitializeBuffer(m_FileInformation.HeightMapHeight,
                m_FileInformation.HeightMapWidth);
            float imgHeight, imgWidth;
            // With the mm flag at 1, sizes are converted to inches (254 mm becomes 10). The header
            // fields are overwritten, so FileInformationInstance reports inches afterwards.
            if (m_FileInformation.UseMM == 1)
            {
                imgHeight = m_FileInformation.ImageRealHeight * 0.03937008f;
                imgWidth = m_FileInformation.ImageRealWidth * 0.03937008f;

                m_FileInformation.ImageRealHeight = imgHeight;
                m_FileInformation.ImageRealWidth = imgWidth;
            }
            else
            {
                imgHeight = m_FileInformation.ImageRealHeight;
                imgWidth = m_FileInformation.ImageRealWidth;
            }
            heightMapShape.Location.X = imgWidth;
            heightMapShape.Location.Y = imgHeight;
            // Copies each cell as a float into the shape's buffer, indexing binData by the same
            // position and bounded by the buffer's length.
            float[] dBuff = heightMapShape.GetDataBuffer();
            for (int i = 0; i < dBuff.Length; i++)
            {
                float val = binData[i];
                dBuff[i] = val;
            }

            return heightMapShape;
        }

        /// <summary>
        /// Read float value of the file
        /// </summary>
        /// <returns></returns>
        private float readFloatValue()
        {
            float val = 0;

            // A length byte is followed by that many bytes, each taken as one character and parsed
            // with the invariant culture. For example, 4 then "12.5" gives 12.5f and advances
            // m_StartPos by 5. Text that is not a number makes Convert.ToSingle throw.
            int strSize = m_Reader.ReadByte();
            m_StartPos += 1;
            byte[] bytes = m_Reader.ReadBytes(strSize);
            m_StartPos += strSize;

            char[] characters = new char[strSize];
            for (int idx = 0; idx < strSize; idx++)
            {
                characters[idx] = (char)bytes[idx];
            }
            string strValue = new string(characters);

            val = Convert.ToSingle(strValue, System.Globalization.CultureInfo.InvariantCulture);

            return val;
        }

        /// <summary>
        /// Read Int16 value of the file
        /// </summary>
        /// <returns></returns>
        private int readInt16Value()
        {
            // Big-endian, so 0x01 then 0x2C gives 300, with a range of 0 to 65535. It does not
            // advance m_StartPos; the fixed 13-byte step accounts for these reads.
            return m_Reader.ReadByte() * 256 + m_Reader.ReadByte();
        }

        #region Dispose pattern

        /// <summary>
        /// Implements IDisposable
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            System.GC.SuppressFinalize(this);
        }

        // Flag: Has Dispose already been called?
        bool m_Disposed = false;

        /// <summary>
        /// m_Disposed is set on every call, so the reader is disposed at most once.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    // Dispose managed resources.
                    if (m_Reader != null)
                    {
                        ((IDisposable)m_Reader).Dispose();
                    }
                }
            }
            m_Disposed = true;
        }

        #endregion

        #endregion
    }
}
