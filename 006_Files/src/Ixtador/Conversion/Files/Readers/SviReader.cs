/*
 * Loads a binary shape file into the shape document. Both ReadFile overloads wrap the input in a
 * BinaryReader held in sequentialReader, and ReadSVIInformation then adds one default layer and
 * calls ReadFileHeader. ReadFileHeader checks a fixed 32-bit tag and a version, reads the header
 * block into sviFileInformation, then reads shape records until four bytes remain. Each record
 * starts with an Int32 type tag, and a per-shape reader consumes that record's floats. Every field
 * is read strictly in file order, so moving, adding or dropping a single read misaligns everything
 * after it. The reader is closed once reading ends, and Dispose releases it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Text;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Util;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Report;
using Ixtador.Conversion.Files.Writers.Svi;
using Ixtador.Conversion.Files.Readers.Svi;
using Ixtador.Framework;
using Ixtador.Framework.Shapes.Manipulator;

namespace Ixtador.Conversion.Files.Readers
{
    /// <summary>
    /// SVI implements the <see cref="FileReader"/>  class. It is the implementaion of the reader class for reading the user-containing file.
    /// </summary>
    [FileConversionComponent(ConversionType.Read, typeof(SviReader), "SVI")]
    public sealed class SviReader : FileReader, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// SVI file sequential reader
        /// </summary>
        private BinaryReader sequentialReader;
        /// <summary>
        /// Backup the shape property
        /// </summary>
        private SviFileInformation sviFileInformation;
        /// <summary>
        /// A value indicating whether is closed.
        /// true if closed; otherwise, false.
        /// </summary>
        private bool isClosed = false;
        /// <summary>
        /// Whether dispose
        /// </summary>
        private bool isDisposed;



        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SviReader"/> class.
        /// </summary>
        public SviReader()
        {
            // This one object serves as both the typed field and the base class's
            // FileInformationInstance, so header values filled in while reading are visible
            // through the base class.
            this.sviFileInformation = new SviFileInformation();
            this.FileInformationInstance = this.sviFileInformation;
        }

        #endregion

        #region Read/Preprocess/OnAfter

        /// <summary>
        /// Reads the dxf info from file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        protected override bool ReadFile(string filePath)
        {
            // The using block below disposes this stream when reading finishes or throws.
            Stream fileStream = null;
            bool validData = false;

            // if this file exists
            if (File.Exists(filePath))
            {
                try
                {
                    using (fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        // The encoding only matters for character reads; the header strings are
                        // taken as raw bytes and decoded with UnicodeEncoding in
                        // ReadFileInformation.
                        this.sequentialReader = new BinaryReader(fileStream, System.Text.Encoding.Unicode);
                        validData = this.ReadSVIInformation();
                    }
                }
                catch (IOException)
                {
                    // The catch only rethrows, so IOException and every other exception reach the
                    // caller unchanged.
                    throw;
                }
            }
            else
            {
                // A missing file raises an exception instead of returning false, so a false result
                // never means "file not found".
                throw new FileReadingException(Code.Core.EnumText.enumSviReaderText.TheFileDoesNotExist);
            }
            return validData;
        }

        /// <summary>
        /// Reads the dxf info from stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        protected override bool ReadFile(Stream stream)
        {
            bool validData = false;

            try
            {
                // ReadSVIInformation closes this BinaryReader, and BinaryReader.Close also closes
                // the underlying stream, so the caller's stream is closed once this returns.
                this.sequentialReader = new BinaryReader(stream, System.Text.Encoding.Unicode);
                validData = this.ReadSVIInformation();
            }
            catch (IOException)
            {
                throw;
            }
            return validData;
        }

        /// <summary>
        /// Called after preprocessed data. PickWithin this method, not need to invoke the base class's protected method!
        /// </summary>
        protected override void OnAfterPreprocessedData()
        {
        }
        #endregion

        #region Privavte Methods

        /// <summary>
        /// Reads the SVI info.
        /// </summary>
        /// <returns>true, read succeed, other failed.</returns>
        private bool ReadSVIInformation()
        {
            // Nothing in this method sets validData to false, so it returns true whenever it
            // returns at all; failures arrive as exceptions from ReadFileHeader or the
            // null-document check.
            bool validData = true;
            this.isClosed = false;

            if (this.DocumentOfShapes != null)
            {
                // ReadSVIShapes adds shapes to LayerList[0], so they land in this new layer only
                // if the document had no layer before.
                IxtadorLayer layer = new IxtadorLayer();
                layer.LayerName = Code.Core.EnumText.enumSviReaderText.DefaultLayer;
                this.DocumentOfShapes.LayerList.Add(layer);

                try
                {
                    this.ReadFileHeader();

                    if (!this.isClosed)
                    {
                        validData = true;
                    }
                }
                catch (IOException)
                {
                    throw;
                }
            }
            else
            {
                // A null document is rejected before a single byte of the stream is read.
                throw new FileReadingException(Code.Core.EnumText.enumSviReaderText.InvalidSHapeDocumentFormat);
            }

            // The reader is closed only on normal return; an exception from ReadFileHeader skips
            // this and leaves closing to Dispose.
            if (!(this.sequentialReader == null))
            {
                this.sequentialReader.Close();
            }

            return validData;
        }

        /// <summary>
        /// Reads the file header.
        /// </summary>
        private void ReadFileHeader()
        {
            // Layout: UInt32 tag, Single version, header block, shape records, and one final
            // Int32.
            uint fileType = this.sequentialReader.ReadUInt32();

            if (fileType == 0xFFEFA41A)
            {
                float svifileVersion = this.sequentialReader.ReadSingle();
                this.sviFileInformation.FileVersion = svifileVersion.ToString(CultureInfo.InvariantCulture);

                // Versions up to and including 1.0 are parsed; for example 1.0 is read, while 1.1
                // takes the unsupported-version branch.
                if (svifileVersion <= 1.0)
                {
                    ReadFileInformation();
                    ReadSVIShapes();
                    // This final Int32 is read and discarded. It is the four bytes that the loop
                    // in ReadSVIShapes leaves unread.
                    this.sequentialReader.ReadInt32();
                }
                else
                {
                    UnsupportedVersionEventArgs args = new UnsupportedVersionEventArgs();
                    List<string> supportedVerions = new List<string>();
                    supportedVerions.Add(Code.Core.EnumText.enumSviReaderText.SupportedVerions);
                    args.SupportedVersions = supportedVerions;
                    args.FileVersion = svifileVersion.ToString(CultureInfo.InvariantCulture.NumberFormat);
                    args.SetCanContinueReading(true);
                    // Handlers may clear ContinueReading. If they leave it set, nothing more is
                    // read, so the document keeps only the empty default layer and the method
                    // returns normally.
                    this.OnUnsupportedVersionFound(args);

                    if (!args.ContinueReading)
                    {
                        this.isClosed = true;
                        string errorInformation = string.Format(CultureInfo.InvariantCulture.NumberFormat,
                            ResourceStrings.GetString21(), 
                            svifileVersion);
                            // The message is formatted from the version read, and isClosed is set
                            // before the throw.
                            throw new FileReadingException(errorInformation);
                    }
                }
            }
            else
            {
                // A wrong tag raises FormatException rather than FileReadingException, so callers
                // that catch only the latter will not catch this.
                throw new FormatException(Code.Core.EnumText.enumSviReaderText.WrongFormatSVIFile); 
            }
        }

        /// <summary>
        /// Reads the file information.
        /// </summary>
        private void ReadFileInformation()
        {
            int fileYear, fileMonth, fileDay, fileHour, fileMinutes, fileSeconds;
            // This first Int32 is read and never used; fileLength is reassigned from the stream
            // before the description bytes are read.
            int fileLength = this.sequentialReader.ReadInt32();
            // The date fields are stored in the order day, month, year, hour, minute, second.
            fileDay = this.sequentialReader.ReadInt32();
            fileMonth = this.sequentialReader.ReadInt32();
            fileYear = this.sequentialReader.ReadInt32();
            fileHour = this.sequentialReader.ReadInt32();
            fileMinutes = this.sequentialReader.ReadInt32();
            fileSeconds = this.sequentialReader.ReadInt32();

            // If any part of the date fails the range check (for example month 13), FileCreatedOn
            // keeps its default value.
            bool dateNoError = IsDateNoError(fileDay, fileMonth, fileYear, fileHour, fileMinutes, fileSeconds);
            if (dateNoError)
            {
                this.sviFileInformation.FileCreatedOn = new DateTime(fileYear, fileMonth, fileDay, fileHour, fileMinutes, fileSeconds);
            }

            // C# evaluates arguments left to right, so the three ReadSingle calls fill X, Y and Z
            // in file order; each point takes 12 bytes.
            IxtadorPoint fileMaxPoint = new IxtadorPoint(this.sequentialReader.ReadSingle(), this.sequentialReader.ReadSingle(), this.sequentialReader.ReadSingle());
            this.sviFileInformation.OriginalBoundaryMaxPoint = fileMaxPoint;

            IxtadorPoint fileMinPoint = new IxtadorPoint(this.sequentialReader.ReadSingle(), this.sequentialReader.ReadSingle(), this.sequentialReader.ReadSingle());
            this.sviFileInformation.OriginalBoundaryMinPoint = fileMinPoint;

            IxtadorPoint boundaryMaxPoint = new IxtadorPoint(this.sequentialReader.ReadSingle(), this.sequentialReader.ReadSingle(), this.sequentialReader.ReadSingle());
            this.sviFileInformation.BoundaryMaxPoint = boundaryMaxPoint;

            IxtadorPoint boundaryMinPoint = new IxtadorPoint(this.sequentialReader.ReadSingle(), this.sequentialReader.ReadSingle(), this.sequentialReader.ReadSingle());
            this.sviFileInformation.BoundaryMinPoint = boundaryMinPoint;

            this.sviFileInformation.FileHeight = this.sequentialReader.ReadSingle();
            this.sviFileInformation.FileWidth = this.sequentialReader.ReadSingle();
            this.sviFileInformation.LevelOfFileWriting = (FileWritingLevel)this.sequentialReader.ReadInt32();
            // The unit is taken from the document, not from the file; no unit bytes are read here.
            this.sviFileInformation.UnitOfFile = this.DocumentOfShapes.Units;

            // Each string is stored as an Int32 byte count, then that many UTF-16 bytes, then
            // GetSkipLength padding bytes that are read and discarded.
            fileLength = this.sequentialReader.ReadInt32();
            byte[] array = this.sequentialReader.ReadBytes(fileLength);
            UnicodeEncoding uniencode = new UnicodeEncoding();
            sviFileInformation.FileDescription = uniencode.GetString(array);
            // For a 10-byte description, 2 padding bytes are skipped, so the string occupies 12
            // bytes and the next Int32 starts on a 4-byte boundary.
            array = sequentialReader.ReadBytes(GetSkipLength(fileLength));
            fileLength = sequentialReader.ReadInt32();
            array = sequentialReader.ReadBytes(fileLength);
            sviFileInformation.FileCreatedBy = uniencode.GetString(array);
            array = sequentialReader.ReadBytes(GetSkipLength(fileLength));
        }

        /// <summary>
        /// Reads the SVI shapes.
        /// </summary>
        private void ReadSVIShapes()
        {
            int shapeType;
            IxtadorShape shape = null;

            // The loop stops once four or fewer bytes remain, which is the space for the final
            // Int32. Reading Position and Length needs a seekable stream.
            while (this.sequentialReader.BaseStream.Position < this.sequentialReader.BaseStream.Length - 4 )
            {
                //support cancel reader
                if (this.FileReaderContext != null&& this.FileReaderContext.IsCanceled)
                {
                    // After a cancel, ReadFileHeader still reads the final Int32 from wherever the
                    // stream now stands.
                    return;
                }
                
                shapeType = this.sequentialReader.ReadInt32();

                // Each tag selects a reader that consumes exactly the fields of that record type.
                switch (shapeType)
                {
                    case (int)SviFileShapeType.Line:
                        shape = ReadSVILine();
                        break;
                    case (int)SviFileShapeType.Polyline:
                        shape = ReadSVIPolyline();
                        break;
                    case (int)SviFileShapeType.Arc:
                      shape = ReadSVIArc();
                        break;
                    case (int)SviFileShapeType.Ellipise:
                  shape = ReadSVIEllipse();
                        break;
                    case (int)SviFileShapeType.Bezier:
                        shape = ReadSVIBezierPath();
                        break;
                    case (int)SviFileShapeType.Dot:
                     shape = ReadSVIDot();
                        break;
                }

                if (shape != null)
                {
                    this.DocumentOfShapes.LayerList[0].ShapeList.Add(shape);
                }
            }
        }

        /// <summary>
        /// Determines Whether The Content Of The Date And Time Can Be Read Correctly.
        /// </summary>
        /// <param name="fileDay">The day.</param>
        /// <param name="fileMonth">The month.</param>
        /// <param name="fileYear">The year.</param>
        /// <param name="fileHour">The hour.</param>
        /// <param name="fileMinutes">The minutes.</param>
        /// <param name="fileSeconds">The seconds.</param>
        /// <returns>true, Read Successfully,otherwise, failed</returns>
        private static bool IsDateNoError(int fileDay, int fileMonth, int fileYear, int fileHour, int fileMinutes, int fileSeconds)
        {
            // Only simple ranges are checked here (day 1 to 31, month 1 to 12, year at least 1);
            // the month length is not checked against the day.
            if (fileDay < 1 || fileDay > 31)
            {
                return false;
            }

            if (fileMonth < 1 || fileMonth > 12)
            {
                return false;
            }

            if (fileYear < 1)
            {
                return false;
            }

            if (fileHour < 0 || fileHour > 24)
            {
                return false;
            }

            if (fileMinutes < 0 || fileMinutes > 60)
            {
                return false;
            }

            if (fileSeconds < 0 || fileSeconds > 60)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the length of the skip.
        /// </summary>
        /// <param name="length">The length.</param>
        /// <returns></returns>
        private static int GetSkipLength(int length)
        {
            // Returns 2 plus the padding that brings length + 2 up to a multiple of 4. Length 8:
            // (8+2)%4 = 2, so lengthSkip = 2 and the method returns 4. Length 10: (12)%4 = 0, so
            // lengthSkip = 4, which the next line turns into 0, and the method returns 2.
            int lengthSkip = 4 - (length + 2) % 4;
            lengthSkip = lengthSkip < 4 ? lengthSkip : 0;
            length = 2 + lengthSkip;
            return length;
        }
        #region Read SIV Shape Data

        /// <summary>
        /// Reads the SVI line.
        /// </summary>
        /// <returns></returns>
        private IxtadorLine ReadSVILine()
        {
            IxtadorLine lineShape = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);

            // A line record is six Singles: the start X, Y, Z and then the end X, Y, Z.
            lineShape.StartPoint.X = this.sequentialReader.ReadSingle();
            lineShape.StartPoint.Y = this.sequentialReader.ReadSingle();
            lineShape.StartPoint.Z = this.sequentialReader.ReadSingle();
            lineShape.EndPoint.X = this.sequentialReader.ReadSingle();
            lineShape.EndPoint.Y = this.sequentialReader.ReadSingle();
            lineShape.EndPoint.Z = this.sequentialReader.ReadSingle();

            return lineShape;
        }

        /// <summary>
        /// Reads the SVI polyline.
        /// </summary>
        /// <returns></returns>
        private IxtadorPolyline ReadSVIPolyline()
        {
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            // The vertex count comes before the closed flag, and the vertices follow, 12 bytes
            // each.
            int vertextCount = this.sequentialReader.ReadInt32();
            int closeDrawingFlags = this.sequentialReader.ReadInt32();
            
            // Only a flag of exactly 1 marks the polyline closed; any other value leaves Closed as
            // the factory created it.
            if (closeDrawingFlags == 1)
            {
                polyline.Closed = true;
            }

            for (int eachCount = 0; eachCount < vertextCount; eachCount++)
            {
                polyline.Vertices.Add(new IxtadorPoint(this.sequentialReader.ReadSingle(), this.sequentialReader.ReadSingle(), this.sequentialReader.ReadSingle()));
            }

            return polyline;
        }

        /// <summary>
        /// Reads the SVI arc.
        /// </summary>
        /// <returns></returns>
        private IxtadorEllipticalArc ReadSVIArc()
        {
            IxtadorEllipticalArc arcShape = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);

            // An arc record is six Singles: the centre X, Y, Z, then radius, start angle and sweep
            // angle.
            arcShape.CenterPoint.X = this.sequentialReader.ReadSingle();
            arcShape.CenterPoint.Y = this.sequentialReader.ReadSingle();
            arcShape.CenterPoint.Z = this.sequentialReader.ReadSingle();
            arcShape.MajorLength = this.sequentialReader.ReadSingle();
            arcShape.StartAngle = this.sequentialReader.ReadSingle();
            arcShape.SweepAngle = this.sequentialReader.ReadSingle();

            // This is an exact float comparison with 2π cast to float. Only a sweep stored as
            // exactly that value gets the circle manipulator; a sweep like 6.2831 does not.
            if (arcShape.SweepAngle == (float)(2 * Math.PI))
            {
                arcShape.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Circle);
            }
            else
            {
                arcShape.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.EllipticalArc);
            }
            return arcShape;
        }

        /// <summary>
        /// Reads the SVI ellipse.
        /// </summary>
        /// <returns></returns>
        private IxtadorEllipticalArc ReadSVIEllipse()
        {
            IxtadorEllipticalArc ellipseShape = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);

            ellipseShape.CenterPoint.X = this.sequentialReader.ReadSingle();
            ellipseShape.CenterPoint.Y = this.sequentialReader.ReadSingle();
            ellipseShape.CenterPoint.Z = this.sequentialReader.ReadSingle();
            ellipseShape.MajorLength = this.sequentialReader.ReadSingle();
            // The file stores the minor length, and it is turned into a ratio here. For example,
            // major 10 and minor 5 give 0.5. A major length of 0 gives an infinite or NaN ratio
            // rather than an exception.
            ellipseShape.RatioMinorMajor = this.sequentialReader.ReadSingle() / ellipseShape.MajorLength;
            ellipseShape.AxisAngle = this.sequentialReader.ReadSingle();
            ellipseShape.StartAngle = this.sequentialReader.ReadSingle();
            ellipseShape.SweepAngle = this.sequentialReader.ReadSingle();
            
            // Only a full sweep switches to the ellipse manipulator; a partial ellipse keeps
            // whatever manipulator the factory set.
            if (ellipseShape.SweepAngle == (float)(2 * Math.PI))
            {
                ellipseShape.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Ellipse);
            }

            return ellipseShape;
        }

        /// <summary>
        /// Reads the SVI bezier path.
        /// </summary>
        /// <returns></returns>
        private IxtadorBezierPath ReadSVIBezierPath()
        {
            IxtadorBezierPath curve = (IxtadorBezierPath)ShapeFactory.CreateShape(IxtadorShapeType.BezierCurve);
            // A curve record is a point count followed by that many 12-byte X, Y, Z control
            // points.
            int count = this.sequentialReader.ReadInt32();

            for (int eachCount = 0; eachCount < count; eachCount++)
            {
                curve.ControlPoints.Add(new IxtadorPoint(this.sequentialReader.ReadSingle(), this.sequentialReader.ReadSingle(), this.sequentialReader.ReadSingle()));
            }

            return curve;
        }

        /// <summary>
        /// Reads the SVI dot.
        /// </summary>
        /// <returns></returns>
        private IxtadorDot ReadSVIDot()
        {
            IxtadorDot dot = (IxtadorDot)ShapeFactory.CreateShape(IxtadorShapeType.Dot);
            // A dot record is three Singles: X, Y, Z.
            dot.X = sequentialReader.ReadSingle();
            dot.Y = sequentialReader.ReadSingle();
            dot.Z = sequentialReader.ReadSingle();

            return dot;
        }
        #endregion
        #endregion

        #region Public Methods and Destructor
        /// <summary>
        /// Releases all resources used by this <see cref="SviReader"/>.
        /// </summary>
        public void Dispose()
        { 
            // Call our helper method to do the actual cleanup, and pass it 
            // 'true' to indicate that the object is being explicitly closed or disposed
            this.Dispose(true);            
            // To prevent this object from being cleaned up again when the garbage collector gets around to checking to see
            // whether this object has a destructor  and should be placed in the finalization queue, we call
            // the static SuppressFinalize method of the System.GC class.
            GC.SuppressFinalize(this);            
        }

        /// <summary>
        /// Releases all resources used by this <see cref="SviReader"/>.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        private void Dispose(bool disposing) 
        { 
            // Check to see if Dispose has already been called. 
            if(!(this.isDisposed))
            { 
                // The reader is disposed only on the explicit Dispose path, which is the only
                // caller shown. It may already have been closed after reading, and disposing a
                // closed reader again is allowed.
                if(disposing) 
                { 
                    //free any resources that are managed by other objects 
                    if(this.sequentialReader != null)
                    {
                        ((IDisposable)this.sequentialReader).Dispose();
                    }
                } 
            } 
            // This is set even when nothing was released, so every later call to Dispose does
            // nothing.
            this.isDisposed = true;
        }
#endregion
    }
}
