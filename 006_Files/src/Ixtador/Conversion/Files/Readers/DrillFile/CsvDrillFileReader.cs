/*
 * Turns lines of comma-separated text into dot shapes on a new layer of a shape document. The
 * class holds no input of its own, so SetReader, SetDocument, SetErrorInformation and
 * SetReaderAsyncContext must be called before ReadFile. ReadFile calls parsingCSVFile, which adds
 * the layer and then calls readCSV. readCSV reads trimmed lines through optimizeLine and hands
 * each one to separateCSVData, and it stops at the end of the stream, at the end marker, on a
 * cancel or at the first line that cannot be parsed. A stop caused by a bad line adds one message
 * to the error arguments.
 */
using System;
using System.Globalization;
using System.IO;

using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers.DrillFile
{
    /// <summary>
    /// csv cad 데이터파일을 드릴파일변환시 이용하기 위한 클래스.
    /// </summary>
    public sealed class CsvDrillFileReader : DrillFileReaderBase
    {
        #region fields

        private StreamReader streamReader;
        private ErrorInformationEventArgs errorEventArgs;
        private bool terminateReading;
        private ShapeDocument documentOfShapes;
        private FileReaderAsyncContext fileReaderAsyncContext;
        /// <summary>
        /// Updated on every read to the position of the underlying stream. StreamReader buffers its
        /// input, so this position can run ahead of the line just returned.
        /// </summary>
        private long contentLength;
        private string[] data;

        #endregion

        #region methods

        private bool parsingCSVFile()
        {
            bool isSucceed = false;
            bool isCanceled = false;
            // create layer and store csv data 
            if (documentOfShapes != null) {
                IxtadorLayer layer = new IxtadorLayer();
                layer.LayerName = Resources.StringResource.DrillFileConvention_LayerId_Silkscreen_DS;
                documentOfShapes.LayerList.Add(layer);
                try {
                    // Dots go to LayerList[0], the first layer of the document.
                    readCSV();
                    if (fileReaderAsyncContext != null && fileReaderAsyncContext.IsCanceled) {
                        isSucceed = false;
                    }

                    // whether user cancels reading
                    if (isCanceled == false) {
                        // isCanceled is never changed, so the result is true whenever readCSV
                        // returns without throwing, and this overrides the false set after a
                        // cancel.
                        isSucceed = true;
                    }
                }
                catch (FileReadingException) {
                    throw;
                }
            }
            else {
                throw new FileReadingException(Resources.StringResource.Exception_DocumentNotFound);
            }

            if (streamReader != null) {
                streamReader.Close();
            }

            return isSucceed;
        }

        private void readCSV()
        {
            string singleLine = string.Empty;
            // Starting as true means an empty file, or a file whose first line is the end marker,
            // is reported as an error. It also means any value given through SetTerminateReading
            // is overwritten here.
            terminateReading = true;

            singleLine = optimizeLine();
            while (singleLine != Resources.StringResource.CsvFileConvention_Seperator_EOF && singleLine != null) {
                if (fileReaderAsyncContext != null && fileReaderAsyncContext.IsCanceled) {
                    break;
                }

                separateCSVData(singleLine);

                if (terminateReading) {
                    break;
                }

                singleLine = optimizeLine();
            }

            // Any cancel seen before the first line is parsed also leaves this flag true and
            // records the message. errorEventArgs must be set by then.
            if (terminateReading) {
                string exceptionContent = string.Format(CultureInfo.InvariantCulture, ResourceStrings.GetString13());
                errorEventArgs.ErrorInformation.Add(exceptionContent);
            }
        }

        private string optimizeLine()
        {
            String singleLine = string.Empty;
            try {
                string temp = streamReader.ReadLine();
                singleLine = temp;
                contentLength = streamReader.BaseStream.Position;
                if (temp != null) {
                    singleLine = temp.Trim();
                    // CR and LF are removed after the trim, so they are dropped even from the
                    // middle of a line.
                    singleLine = singleLine.Replace(Resources.StringResource.CsvFileConvention_Seperator_CR, string.Empty)
                        .Replace(Resources.StringResource.CsvFileConvention_Seperator_LF, string.Empty);
                }
            }
            catch (Exception) {
                throw;
            }
            return singleLine;
        }

        private void separateCSVData(String line)
        {
            // Cleared for every line, so an empty line counts as valid and reading continues.
            terminateReading = false;
            double x = Double.MinValue;
            double y = Double.MinValue;
            bool isSucceed = false;
            data = null;

            if (line.Length > 0) {
                // sepearte and parsing values                
                data = line.Split(new char[] { ',' });
                // Extra fields after the second are ignored, and a line with fewer than two fields
                // fails. Example: "12.5,-3,7" gives a dot at (12.5, -3).
                if (data != null && data.Length >= 2) {
                    // TryParse is given the invariant culture, so a dot is always the decimal
                    // separator.
                    isSucceed = Double.TryParse(data[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x);
                    isSucceed &= Double.TryParse(data[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y);
                }

                // A coordinate that parses exactly to Double.MinValue is rejected like an
                // unparsable one.
                if (isSucceed && (x != Double.MinValue) && (y != Double.MinValue)) {
                    // create dot shape and store data
                    IxtadorDot dot = (IxtadorDot)ShapeFactory.CreateShape(IxtadorShapeType.Dot);
                    // Coordinates are narrowed to float, so precision beyond float range is lost.
                    dot.X = (float)x;
                    dot.Y = (float)y;
                    this.documentOfShapes.LayerList[0].ShapeList.Add(dot);
                }
                else {
                    terminateReading = true;
                }
            }
        }

        #endregion

        #region interface


        public void OnAfterPreprocessedData()
        {
        }

        public void OnAfterPostProcessedData()
        {
        }


        public void ReadFile()
        {
            parsingCSVFile();
        }

        public void SetErrorInformation(ErrorInformationEventArgs eventArg)
        {
            this.errorEventArgs = eventArg;
        }

        public void SetTerminateReading(bool terminate)
        {
            this.terminateReading = terminate;
        }

        public void SetDocument(ShapeDocument document)
        {
            this.documentOfShapes = document;
        }

        public void SetReader(StreamReader reader)
        {
            this.streamReader = reader;
        }

        public void SetReaderAsyncContext(FileReaderAsyncContext context)
        {
            this.fileReaderAsyncContext = context;
        }

        #endregion
    }
}
