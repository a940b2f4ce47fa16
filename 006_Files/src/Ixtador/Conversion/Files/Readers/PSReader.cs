/*
 * Reads PostScript-family text files (EPS, PDF, AI) into the shape document by handing the real
 * parsing to a format-specific inner reader. ReadFile opens a StreamReader and calls ReadData.
 * ReadData runs initializeAndRunInternalReader, which checks the first line, picks an IPSReader
 * from it, wires the shared reader, document, error list and async context into it, and starts it.
 * Requests the inner reader raises during reading come back through psFileReader_RequireData. The
 * base class's pre- and post-processing hooks are forwarded to the same inner reader afterwards,
 * so PSFileReader must outlive the read call.
 */
using System;
using System.Linq;
using System.IO;
using Ixtador.Framework.Reader;
using Ixtador.Framework.Document;
using Ixtador.Framework.Shapes;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.Readers.PS;

namespace Ixtador.Conversion.Files.Readers
{
    /// <summary>
    /// The three registrations all map to this one class, and the actual format handler is chosen
    /// later from the first line of the data, not from which extension matched.
    /// </summary>
    [FileConversionComponent(ConversionType.Read, typeof(PSReader), "EPS")]
    [FileConversionComponent(ConversionType.Read, typeof(PSReader), "PDF")]
    [FileConversionComponent(ConversionType.Read, typeof(PSReader), "AI")]
    public class PSReader : FileReader, IDisposable
    {
        #region property members

        /// <summary>
        /// Shared with the inner reader once SetReader runs; ReadData and OnAfterPostProcessedData
        /// both close it and Dispose disposes it.
        /// </summary>
        StreamReader m_Reader;
        protected StreamReader Reader
        {
            get { return m_Reader; }
            set { m_Reader = value; }
        }

        /// <summary>
        /// Set when the header line is rejected, so ReadData reports failure even though nothing
        /// was thrown.
        /// </summary>
        bool m_TerminateReading = false;
        protected bool TerminateReading
        {
            get { return m_TerminateReading; }
            set { m_TerminateReading = value; }
        }

        /// <summary>
        /// Chosen in initializeAndRunInternalReader and null until then or when the header is
        /// rejected, which is why both processing hooks test it before use.
        /// </summary>
        IPSReader PSFileReader;

        #endregion

        #region public method declarations

        /// <summary>
        /// Wraps the caller's stream and returns ReadData's result; an IOException is rethrown
        /// unchanged.
        /// </summary>
        protected override bool ReadFile(Stream stream)
        {
            bool isSuccessReading = false;
            try
            {
                m_Reader = new StreamReader(stream);

                isSuccessReading = ReadData();

                stream.Close();
            }
            catch (IOException excep)
            {
                throw;
            }

            return isSuccessReading;
        }

        /// <summary>
        /// A missing file throws FileReadingException before anything is opened; otherwise the path
        /// is opened as a StreamReader and ReadData decides the result.
        /// </summary>
        protected override bool ReadFile(string filePath)
        {
            bool isSuccessReading = false;
            if (File.Exists(filePath))
            {
                try
                {
                    m_Reader = new StreamReader(filePath);

                    isSuccessReading = ReadData();
                }
                catch (IOException excep)
                {
                    throw;
                }
            }
            else
            {
                throw new FileReadingException("The file is not valid");
            }

            return isSuccessReading;
        }

        /// <summary>
        /// After the inner reader finishes its own preprocessing, fonts it could not find lead to a
        /// FontSubstitution processor built from those fonts and the text still unprocessed. Its
        /// substitution events are relayed through OnUnavailableFontsSubstituting so listeners on
        /// this reader can react.
        /// </summary>
        protected override void OnAfterPreprocessedData()
        {
            base.OnAfterPreprocessedData();

            // Do post processing
            if (PSFileReader != null)
            {
                PSFileReader.OnAfterPreprocessedData();

                if (PSFileReader.UnavailableFonts != null
                    && PSFileReader.UnavailableFonts.Count > 0)
                {
                    FontSubstitution fonts =
                        new FontSubstitution(PSFileReader.UnavailableFonts, PSFileReader.UnprocessedTextList);
                    fonts.FontSubstituting += (s, e) =>
                        {
                            OnUnavailableFontsSubstituting(e);
                        };
                    Processors.Add(fonts);
                }
            }
        }

        /// <summary>
        /// The inner reader gets its post-processing step before the text reader is closed.
        /// </summary>
        protected override void OnAfterPostProcessedData()
        {
            base.OnAfterPostProcessedData();

            if (PSFileReader != null)
            {
                PSFileReader.OnAfterPostProcessedData();
            }

            // Close the stream
            if (Reader != null)
            {
                Reader.Close();
            }
        }
        
        #endregion

        #region private method declarations

        /// <summary>
        /// Requires DocumentOfShapes, otherwise it throws FileReadingException. Returns true only
        /// when the header was accepted and the context was not cancelled. The reader is closed on
        /// every path that does not throw.
        /// </summary>
        private bool ReadData()
        {
            bool isReadingSucceed = true;

            if (DocumentOfShapes != null)
            {
                try
                {
                    initializeAndRunInternalReader();

                    if (FileReaderContext != null && FileReaderContext.IsCanceled == true)
                    {
                        isReadingSucceed = false;
                    }

                    if (TerminateReading == true)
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
            if (Reader != null)
            {
                Reader.Close();
            }

            return isReadingSucceed;
        }

        private void initializeAndRunInternalReader()
        {
            // Reading the header here consumes it, so the inner reader receives Reader already
            // positioned at the second line.
            string firstLine = Reader.ReadLine();

            // Check if the first line is valid
            if (firstLine == null || firstLine.Length <= 3)
            {
                // A null or short line (three characters or fewer) is rejected before Substring(1,
                // 3), which needs at least four characters.
                TerminateReading = true;
                ErrorInformationInstance.ErrorInformation.Add(ResourceStrings.GetString10());
                return;
            }

            // Then define the imagary type
            if (firstLine[0] != '%')
            {
                TerminateReading = true;
                ErrorInformationInstance.ErrorInformation.Add(ResourceStrings.GetString10());
                return;
            }
            // The three characters after the leading '%' are compared upper-cased and trimmed, for
            // example "%abcd" gives "ABC".
            string typeString = firstLine.Substring(1, 3);
            // Only the PS test looks at those three characters. The PDF test searches the whole
            // line, and any other '%' line falls through to the AI reader.
            if (typeString.ToUpperInvariant().Trim() == StringConstants.kFileType_PS)
            {
                PSFileReader = new PsReader();
            }
            else if (firstLine.Contains(StringConstants.kFileType_PDF))
            {
                PSFileReader = new EpsFileReader();
            }
            else
            {
                PSFileReader = new AiFileReader();
            }

            if (PSFileReader != null)
            {
                // Document, reader, error list and context must all be set before ReadFile.
                // FileInformationInstance is taken from the inner reader so header data it fills
                // shows through the base class.
                PSFileReader.SetDocument(DocumentOfShapes);
                PSFileReader.SetReader(Reader);
                PSFileReader.SetErrorInformation(ErrorInformationInstance);
                PSFileReader.SetReaderAsyncContext(FileReaderContext);
                FileInformationInstance = PSFileReader.FileInfo;

                // Subscribed before ReadFile so requests raised while reading reach
                // psFileReader_RequireData.
                PSFileReader.NotificationRequesting += psFileReader_RequireData;

                PSFileReader.ReadFile();
            }
        }

        private void psFileReader_RequireData(object sender, EventArgs e)
        {
            // Dispatch uses the runtime type's simple name, so any other argument type, including
            // a subclass with a different name, falls to the default and is ignored.
            string eventKey = e.GetType().Name;

            switch (eventKey)
            {
                case "PageNoRequestingEventArgs":
                    OnPageNoRequesting((PageNoRequestingEventArgs)e);
                    break;

                case "TextHatchingEventArgs":
                    OnTextFillingFound((TextHatchingEventArgs)e);
                    break;

                case "UnsupportedShapeEventArgs":
                    OnUnknownShapeFound((UnsupportedShapeEventArgs)e);
                    break;

                case "UnsupportedVersionEventArgs":
                    OnUnsupportedVersionFound((UnsupportedVersionEventArgs)e);
                    break;

                default:
                    break;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);

            System.GC.SuppressFinalize(this);
        }

        #region Dispose pattern

        private bool m_Disposed = false;

        /// <summary>
        /// m_Disposed is set on every call, so a second Dispose does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    if (m_Reader != null)
                    {
                        m_Reader.Dispose();
                    }
                }
            }

            m_Disposed = true;
        }

        #endregion

        /// <summary>
        /// Lets derived readers raise the unsupported-version notification through the same
        /// base-class path used by psFileReader_RequireData.
        /// </summary>
        protected void FireUnsupportedVersion(UnsupportedVersionEventArgs eventArg)
        {
            OnUnsupportedVersionFound(eventArg);
        }

        #endregion
    }
}
