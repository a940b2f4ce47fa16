using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using Ixtador.Framework.Shapes;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.Misc;
using MapMode = Ixtador.Conversion.Files.Readers.Mwm.MapMode;
using YAxisOrientation = Ixtador.Conversion.Files.Readers.Mwm.YAxisOrientation;

namespace Ixtador.Conversion.Files.Readers
{
    /// <summary>
    /// This class provides a facility for reading the files with format MWM (CLP, WMF and EMF drawings).
    /// </summary>
    [FileConversionComponent(ConversionType.Read, typeof(MwmReader), "CLP")]
    [FileConversionComponent(ConversionType.Read, typeof(MwmReader), "WMF")]
    [FileConversionComponent(ConversionType.Read, typeof(MwmReader), "EMF")]
    public class MwmReader : FileReader, IDisposable
    {
        /// <summary>
        /// This structure stores font properties.
        /// </summary>
        protected struct CreateFontIndirect
        {
            public float Height { get; set; }

            public float Width { get; set; }

            public float Escapement { get; set; }

            public float Orientation { get; set; }

            public float Weight { get; set; }

            public byte Italic { get; set; }

            public byte Underline { get; set; }

            public byte StrikeOut { get; set; }

            public byte IfCharSet { get; set; }

            public byte OutPrecision { get; set; }

            public byte ClipPrecision { get; set; }

            public byte Quality { get; set; }

            public byte PitchAndFamily { get; set; }

            public string FontFaceName { get; set; }

            public FontStyle TextFontStyle { get; set; }
        }

        /// <summary>
        /// This structure stores drawing state
        /// </summary>
        protected struct State
        {
            public XForm GraphicMode { get; set; }

            public CreateFontIndirect FontDetails { get; set; }

            public float PenWidth { get; set; }

            public int PenColor { get; set; }

            public bool InvisiblePen { get; set; }

            public bool FilledPolygon { get; set; }

            public float XScale { get; set; }

            public float YScale { get; set; }

            public float XMove { get; set; }

            public float YMove { get; set; }
        }

        /// <summary>
        /// This structure stores graphic object
        /// </summary>
        protected struct GraphicObject
        {
            internal GraphicHandle graphicHandle;
            internal CreateFontIndirect fontRecord;
            internal float width;
            internal int color;
            internal bool invisible;
            internal bool filled;
        }

        /// <summary>
        /// This structure stores graphics mode transformation state
        /// </summary>
        protected struct XForm
        {
            public float EM11 { get; set; }

            public float EM12 { get; set; }

            public float EM21 { get; set; }

            public float EM22 { get; set; }

            public float EDx { get; set; }

            public float EDy { get; set; }
        }

        private BinaryReader _reader;
        private bool _terminateReading;

        private MwmReader _lastReader;
        private List<UnprocessedText> _unprocessedTextList;
        private List<string> _unavailableFonts;
        private List<string> _availableFonts;
        private MapMode _mapMode;
        private YAxisOrientation _yAxisOrientation;
        private float _heightOfDrawing;
        private float _widthOfDrawing;
        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="MwmReader"/> class.
        /// </summary>
        public MwmReader()
            : base()
        {
            _unavailableFonts = new List<string>();
            _availableFonts = new List<string>();
            _unprocessedTextList = new List<UnprocessedText>();
        }

        /// <summary>
        /// Binary reader
        /// </summary>
        protected BinaryReader Reader { get { return _reader; } set { _reader = value; } }

        /// <summary>
        /// This flag controls termination of reading
        /// </summary>
        protected bool TerminateReading { get { return _terminateReading; } set { _terminateReading = value; } }

        /// <summary>
        /// List of text which contains unsupported fonts
        /// </summary>
        protected IList<UnprocessedText> UnprocessedTextList { get { return _unprocessedTextList; } }

        /// <summary>
        /// List of fonts which specified in the file are not available on your computer.
        /// </summary>
        protected IList<string> UnavailableFonts { get { return _unavailableFonts; } }

        /// <summary>
        /// List of fonts which specified in the file are available on your computer.
        /// </summary>
        protected IList<string> AvailableFonts { get { return _availableFonts; } }

        /// <summary>
        /// Source height of drawing
        /// </summary>
        protected float HeightOfDrawing { get { return _heightOfDrawing; } set { _heightOfDrawing = value; } }

        /// <summary>
        /// This flag sets the drawing mode according to setting in the file
        /// </summary>
        protected MapMode MapModeOfFile { get { return _mapMode; } set { _mapMode = value; } }

        /// <summary>
        /// This represents of vertical orientation. Possible values: 0 - downward, 1 - upward
        /// </summary>
        protected YAxisOrientation YAxisOrientation { get { return _yAxisOrientation; } set { _yAxisOrientation = value; } }

        /// <summary>
        /// This method reads the source data from a stream
        /// </summary>
        /// <param name="stream">Data stream</param>
        /// <returns>Returns true if operation was succeeded</returns>
        protected override bool ReadFile(Stream stream)
        {
            bool retVal = false;
            try
            {
                // The reader is kept in a field, because the parameterless ReadFile and the format
                // tests read through _reader.
                BinaryReader reader = new BinaryReader(stream);
                _reader = reader;
                bool succeeded = ReadFile();
                // ReadFile() has already closed the reader. This line closes the stream again when
                // no exception occurred.
                stream.Close();
                retVal = succeeded;
            }
            catch (IOException)
            {
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// This method reads the source data from a file
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <returns>Returns true if operation was succeeded</returns>
        protected override bool ReadFile(string filePath)
        {
            Stream stream = null;
            bool retVal = false;
            if (File.Exists(filePath))
            {
                try
                {
                    // The using block closes the file even when parsing throws.
                    using (Stream s = (stream = new FileStream(filePath, FileMode.Open, FileAccess.Read)))
                    {
                        _reader = new BinaryReader(stream);
                        retVal = ReadFile();
                    }
                }
                catch (IOException)
                {
                    throw;
                }
            }
            else
                throw new FileReadingException("File {0} was not found.");
            return retVal;
        }

        /// <summary>
        /// Preprocessing algorithms
        /// </summary>
        protected override void OnAfterPreprocessedData()
        {
            // Invokes base class event
            base.OnAfterPreprocessedData();

            // The base handlers run first; then the inner reader that parsed the records runs its
            // own handlers.
            if (_lastReader != null)
            {
                _lastReader.OnAfterPreprocessedData();

                // Try to override available fonts with fonts from this installation
                if (_lastReader.UnavailableFonts != null && _lastReader.UnavailableFonts.Count > 0)
                {
                    FontSubstitution fontSubstitution = new FontSubstitution(_lastReader.UnavailableFonts, _lastReader.UnprocessedTextList);
                    fontSubstitution.FontSubstituting += new System.EventHandler<FontsSubstituteEventArgs>(InvokeSubstituting);
                    Processors.Add(fontSubstitution);
                }
            }
        }

        /// <summary>
        /// Postprocessing algorithms
        /// </summary>
        protected override void OnAfterPostProcessedData()
        {
            base.OnAfterPostProcessedData();

            if (_lastReader != null)
                _lastReader.OnAfterPostProcessedData();
        }

        /// <summary>
        /// Performs font substituting on other encoding methods
        /// </summary>
        /// <param name="sender">This instance</param>
        /// <param name="e">Event arguments</param>
        private void InvokeSubstituting(object sender, FontsSubstituteEventArgs e)
        {
            // Invokes delegate
            OnUnavailableFontsSubstituting(e);
        }

        /// <summary>
        /// This method converts byte buffer to integer value regarding also a conversion of a sign
        /// </summary>
        /// <param name="buff">Buffer</param>
        /// <param name="start">Start index</param>
        /// <param name="numberOfBytes">Number of bytes to convert</param>
        /// <returns>Returns converted value</returns>
        protected static int ConvertByteValueToInt(byte[] buff, int start, int numberOfBytes)
        {
            // Bytes are read little-endian: the last byte is the most significant, so {0x34, 0x12}
            // gives 0x1234 = 4660.
            int retVal = buff[start + numberOfBytes - 1]; // Initializes value to the last item

            // Loop from (end - 1) to the start offset, every shifts a value one byte
            for (int i = (start + numberOfBytes - 2); i >= start; i--)
            {
                retVal <<= 8;
                retVal |= buff[i];
            }
            // A two-byte value is signed, so its sign must be extended
            if (numberOfBytes == 2)
                retVal = (short)retVal;

            return retVal;
        }

        /// <summary>
        /// This method converts y coordinate depending of vertical map orientation
        /// </summary>
        /// <param name="realYCoordinate">Y coordinate in real world</param>
        /// <returns>Returns converted Y coordinate</returns>
        protected float YCoordinate(int realYCoordinate)
        {
            float result;
            // With a downward axis, y is mirrored against the drawing height; for example, a
            // height of 500 and y = 120 give 380. HeightOfDrawing must be set from the header
            // before this is called.
            if (_yAxisOrientation == YAxisOrientation.Downward)
                result = _heightOfDrawing - realYCoordinate;
            else
                result = realYCoordinate;

            return result;
        }

        /// <summary>
        /// Executes reading and converting of source Mwm data
        /// </summary>
        private bool ReadFile()
        {
            bool retVal = true;

            // A document must be set before reading starts, because a layer is added to it at
            // once.
            if (DocumentOfShapes != null)
            {
                try
                {
                    ReadFileInternal();

                    if (!_terminateReading)
                        retVal = true;
                }
                catch (IOException)
                {
                    throw;
                }
            }
            else    // No document of shapes
                throw new FileReadingException("Document for storing shapes is not specified.");
            
            // Close open stream
            if (_reader != null)
                _reader.Close();
            return retVal;
        }

        /// <summary>
        /// Executes reading and converting of source Mwm data
        /// </summary>
        private void ReadFileInternal()
        {
            // Add one layer for each metafile type
            IxtadorLayer layer = new IxtadorLayer();
            // The layer is added before the format is known, so it stays in the document even if
            // detection then throws.
            DocumentOfShapes.LayerList.Add(layer);
            DetectedFormat typeOfFile;

            switch (typeOfFile = WhatTypeOfFile())
            {
                // Reading stops, and the caller gets the exception instead of a false result.
                case DetectedFormat.Unsupported:
                    _terminateReading = true;
                    throw new FileReadingException("The source file is unsupported or damaged.");
                case DetectedFormat.Emf:
                    layer.LayerName = "Drawing from Wmf";
                    // EMF content goes to EmfReader, which starts at the position left by the
                    // header test, after the header. It returns here, so the shape reader below is
                    // never created for EMF.
                    _lastReader = new EmfReader(_reader, DocumentOfShapes, _heightOfDrawing, _widthOfDrawing);
                    ((EmfReader)_lastReader).Process();
                    return;
                case DetectedFormat.ClpMacintosh:
                    layer.LayerName = "Drawing from Emf";
                    break;
                default:
                    layer.LayerName = "Drawing from Clp";
                    break;
            }

            if (!_terminateReading)
            {
                // Every other format goes to the shape reader, which starts at the position set by
                // the header test. The height and width come from the same header.
                _lastReader = new MwmShapeReader(_reader, DocumentOfShapes, _heightOfDrawing, _widthOfDrawing);
                ((MwmShapeReader)_lastReader).ProcessDocument();
            }
        }

        /// <summary>
        /// This method tries to identify type of Mwm file according some specific features in header
        /// </summary>
        /// <returns>Mwm file type</returns>
        private DetectedFormat WhatTypeOfFile()
        {
            // Every format test below starts from these same four bytes. Each test may move the
            // stream, so the tests run in a fixed order.
            int headerBytes = 4;

            byte[] headerBuffer = new byte[headerBytes];
            DetectedFormat retVal = DetectedFormat.Unsupported;

            // Read first 4 bytes
            _reader.BaseStream.Read(headerBuffer, 0, headerBytes);

            // This test runs first and accepts any file whose first byte is 0. A match leaves the
            // stream at offset 18. A mismatch leaves it at offset 4 for the next test.
            if (ClpHeaderFormat1(headerBuffer))
                retVal = DetectedFormat.Clp;
            else if (WmfHeaderFormat(headerBuffer))
                retVal = DetectedFormat.Wmf;
            else if (ClpHeaderFormat2(headerBuffer))
                retVal = DetectedFormat.ClpMacintosh;
            else if (EmfHeaderFormat(headerBuffer))
                retVal = DetectedFormat.Emf;
            else
                retVal = DetectedFormat.Unsupported;
            return retVal;
        }

        private bool ClpHeaderFormat1(byte[] buffer) // Most of Windows 3.1 Clp
        {
            bool retVal = false;
            // A first byte of 0, or of 1 with 9 in the third byte, is taken as this layout.
            // Nothing more of the header is checked.
            if (buffer[0] == 0)
            {
                retVal = true;
            }
            else if (buffer[0] == 1 && buffer[2] == 9)
            {
                retVal = true;
            }

            // In this case header is only 18 bytes, so move before this test only so far
            if (retVal)
                _reader.BaseStream.Seek(14, SeekOrigin.Current);

            return retVal;
        }

        private bool ClpHeaderFormat2(byte[] buffer) // Most of Macintosh Clp i few Windows Clp
        {
            bool retVal = false;
            if (buffer[0] == 80) // "P"
            {
                if (buffer[1] == 195)
                {
                    // Bytes 2 and 3 hold a signed 16-bit count of the 89-byte entries that follow.
                    // A count of zero or less reads no entry, and the test fails.
                    int numberOfObjects = ConvertByteValueToInt(buffer, 2, 2);
                    int bufferSize = 89;
                    byte[] buff = new byte[bufferSize];

                    for (int i = 0; i < numberOfObjects; i++)
                    {
                        _reader.Read(buff, 0, bufferSize);

                        // The first entry that starts with 3, 0 is the picture entry. Reading
                        // stops there, so buff still holds that entry below.
                        if (buff[0] == 3 && buff[1] == 0)
                        {
                            retVal = true;
                            break;
                        }
                    }

                    if (retVal)
                    {
                        int pictureStartOffset = 8;
                        int headerLength = 32;
                        int headerRectLength = 18;
                        // Bytes 6 to 9 of the picture entry hold the absolute offset of the
                        // picture data.
                        int pictureOffset = ConvertByteValueToInt(buff, 6, 4);

                        _reader.BaseStream.Seek(pictureOffset, SeekOrigin.Begin);
                        _reader.BaseStream.Read(buffer, 0, 4);

                        // Zeros in the upper two bytes mark a picture with an embedded EMF. Its
                        // size is read, and then reading stops with an exception.
                        if (buffer[2] == 0 && buffer[3] == 0)
                        {
                            byte[] xySizes = new byte[16];

                            _reader.BaseStream.Seek(4, SeekOrigin.Current);
                            _reader.BaseStream.Read(xySizes, 0, 16);

                            _widthOfDrawing = ConvertByteValueToInt(xySizes, 0, 8);
                            _heightOfDrawing = ConvertByteValueToInt(xySizes, 8, 8);

                            _reader.BaseStream.Seek(pictureOffset + headerLength + headerRectLength, SeekOrigin.Begin);

                            _terminateReading = true;
                            throw new FileReadingException("This version of source file containing embedded Emf file is not supported!");
                        }

                        // Otherwise bytes 2 and 3 are the width, and the next two bytes are the
                        // height, both as signed 16-bit values.
                        _widthOfDrawing = ConvertByteValueToInt(buffer, 2, 2);
                        _reader.BaseStream.Read(buffer, 0, 2);
                        _heightOfDrawing = ConvertByteValueToInt(buffer, 0, 2);

                        // This skips to the drawing records: picture offset + 8 + 18.
                        _reader.BaseStream.Seek(pictureOffset + pictureStartOffset + headerRectLength, SeekOrigin.Begin);

                    }
                    else    // Move back for first test
                        _reader.BaseStream.Seek(4, SeekOrigin.Begin);
                }
            }
            return retVal;
        }

        private bool WmfHeaderFormat(byte[] buffer)
        {
            bool retVal = true;
            // Place expected values into list
            List<byte> expectedValues = new List<byte>();
            expectedValues.Add(215);
            expectedValues.Add(205);
            expectedValues.Add(198);
            expectedValues.Add(154);

            // All four bytes must equal the expected key in order; the first mismatch rejects the
            // file.
            for (int j = 0; j < buffer.Length; j++)
            {
                if (buffer[j] != expectedValues[j])
                {
                    retVal = false;
                    break;
                }
            }

            if (retVal)
            {
                IxtadorPoint rightBottom = new IxtadorPoint();
                IxtadorPoint leftTop = new IxtadorPoint();

                byte[] value = new byte[8];

                // Skips the two bytes after the key. The bounding box then follows as four signed
                // 16-bit values: left, top, right, bottom.
                _reader.BaseStream.Seek(2, SeekOrigin.Current);
                _reader.Read(value, 0, 8);
                leftTop.X = ConvertByteValueToInt(value, 0, 2);
                leftTop.Y = ConvertByteValueToInt(value, 2, 2);
                rightBottom.X = ConvertByteValueToInt(value, 4, 2);
                rightBottom.Y = ConvertByteValueToInt(value, 6, 2);

                // For example, top 0 and bottom 800 give a height of 800, and left 100 and right
                // 1100 give a width of 1000. Each size is right minus left, or bottom minus top,
                // in file units.
                _heightOfDrawing = rightBottom.Y - leftTop.Y;
                _widthOfDrawing = rightBottom.X - leftTop.X;

                // Drawing records start at offset 40: a 22-byte placeable header, then the 18-byte
                // metafile header.
                _reader.BaseStream.Seek(40, SeekOrigin.Begin);
            }
            return retVal;
        }

        private bool EmfHeaderFormat(byte[] buffer)
        {
            bool retVal = false;
            IxtadorPoint rightBottom;
            IxtadorPoint leftTop;
            int signOffset = 0;

            // The file must start with record type 1, and the signature at offset 40 must be "
            // EMF". Otherwise the position after this test is the one left by the seek to 40 and
            // the read.
            if (ConvertByteValueToInt(buffer, 0, 4) == 1)
            {
                _reader.BaseStream.Seek(40, SeekOrigin.Begin);
                _reader.Read(buffer, 0, 4);
                if (buffer[0] == 32 && buffer[1] == 69 && buffer[2] == 77 && buffer[3] == 70)
                {
                    retVal = true;

                    // The dword at offset 4 is the header size. The next 16 bytes hold the bounds
                    // as four signed 32-bit values.
                    _reader.BaseStream.Seek(4, SeekOrigin.Begin);
                    _reader.Read(buffer, 0, 4);
                    signOffset = ConvertByteValueToInt(buffer, 0, 4);

                    rightBottom = new IxtadorPoint();
                    leftTop = new IxtadorPoint();
                    byte[] value = new byte[16];

                    _reader.Read(value, 0, 16);
                    leftTop.X = ConvertByteValueToInt(value, 0, 4);
                    leftTop.Y = ConvertByteValueToInt(value, 4, 4);
                    rightBottom.X = ConvertByteValueToInt(value, 8, 4);
                    rightBottom.Y = ConvertByteValueToInt(value, 12, 4);

                    _heightOfDrawing = rightBottom.Y - leftTop.Y;
                    _widthOfDrawing = rightBottom.X - leftTop.X;

                    // Seeking by the header size puts the stream at the first record after the
                    // header.
                    _reader.BaseStream.Seek(signOffset, SeekOrigin.Begin);
                }
            }
            return retVal;
        }

        #region IDisposable Members

        /// <summary>
        /// This method release resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        private void Dispose(bool finalizer)
        {
            // The inner reader and the binary reader are released only once, and only on an
            // explicit Dispose.
            if (!_disposed)
            {
                if (finalizer)
                {
                    // free others resources
                    if (_reader != null)
                        ((IDisposable)_reader).Dispose();
                    if (_lastReader != null)
                        _lastReader.Dispose();
                }
            }
            _disposed = true;
        }

        #endregion // IDisposable Members
    }
}
