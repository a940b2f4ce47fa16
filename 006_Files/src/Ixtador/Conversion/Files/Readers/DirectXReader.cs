using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;

using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;

namespace Ixtador.Conversion.Files.Readers
{
    [FileConversionComponent(ConversionType.Read, typeof(DirectXReader), "X")]
    public sealed class DirectXReader : FileReader, IDisposable
    {
        #region fields
        private StreamReader streamReader;
        private string singleBlockLine;
        private bool terminateReading;
        /// <summary>
        /// Vertices are kept in file order. Face indices refer to positions in this list.
        /// </summary>
        private List<IxtadorPoint> vertices = new List<IxtadorPoint>();
        private bool isDisposed;
        #endregion

        #region constructor
        public DirectXReader()
        {
            /* nothing to do at this moment */
        }
        #endregion

        #region override fucntions

        protected override bool ReadFile(System.IO.Stream stream)
        {
            bool isSucceed = false;
            // initialize reader for Stream
            try {
                streamReader = new StreamReader(stream);
                isSucceed = parsingXFile();
                // The stream overload closes the caller's stream after parsing.
                stream.Close();
            }
            catch (System.IO.IOException) {
                throw;
            }
            return isSucceed;
        }

        protected override bool ReadFile(string filePath)
        {
            // basic validation check
            bool isSucceed = false;
            if (File.Exists(filePath)) {
                try {
                    // to make sure StreamReader is always closed 
                    // both success and failure case
                    // the code is intentionally doesn't include
                    // using(){ } since IDisposable implenetation of 
                    // wapper class takes care of resource allocation.
#pragma warning disable

                    streamReader = new StreamReader(filePath);
                    isSucceed = parsingXFile();
#pragma warning restore
                }
                catch (System.IO.IOException) {
                    throw;
                }
            }
            else {
                // A missing path throws instead of returning false.
                throw new FileReadingException(Resources.StringResource.Exception_ReadingFail);
            }
            return isSucceed;
        }
        #endregion        

        #region private methods


        private bool parsingXFile()
        {
            bool isSucceed = true;
            // creat layer and store information.
            if (DocumentOfShapes != null) {
                IxtadorLayer layer = new IxtadorLayer();
                layer.LayerName = Resources.StringResource.XFileConvention_LayerId;
                DocumentOfShapes.LayerList.Add(layer);
                try {
                    // read process start from this one.
                    isSucceed = readPreset();

                    // accepted unless the header check rejected the file or reading was canceled
                    if (!terminateReading) {
                        // terminateReading is set when the header is rejected or reading is canceled,
                        // so any other file reports true.
                        isSucceed = true;
                    }
                }
                catch (System.IO.IOException) {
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

        /// <summary>
        /// 현재 파일이 엑스파일인지 점검 후 실제 그리기 함수 호출
        /// </summary>
        /// <returns></returns>
        private bool readPreset()
        {
            bool isSucceed = true;

            // check file 
            string header = streamReader.ReadLine();
            // The first line must contain the file check string. An empty file is rejected here.
            if (header == null || header.IndexOf(Constants.Conversion.DIRECTX_FILECHK_STR, StringComparison.Ordinal) < 0) {
                isSucceed = false;
            }	// End of if : No "xof" string in the header info.

            if (isSucceed) {

                // read head block and gather information into list
                isSucceed = readHeadBlock();
                if (isSucceed) {

                    // retrieve point and index information from gathered block
                    readSingleBlock(optimizeLine());
                }
            }
            else {
                terminateReading = true;
            }
            return isSucceed;
        }


        /// <summary>
        /// 점과 삼각형 조각에 대한 정보를 가지고 있는 head 부분에 대한 내용을 읽습니다.
        /// 읽은 내용은 모두 singleBlockLine에 저장됩니다.
        /// </summary>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage",
            "CA2202:Do not dispose objects multiple times")]
        private bool readHeadBlock()
        {
            StringBuilder singleBlockBuilder = new StringBuilder();
            string currentLine = string.Empty;
            bool isParsingFinished = false;
            bool isHeader = false;
            bool isMeshFound = false;

            bool isSucceed = true;
            currentLine = streamReader.ReadLine();
            while ((currentLine != null) && (!isParsingFinished)) {

                if (FileReaderContext != null && FileReaderContext.IsCanceled) {
                    isSucceed = false;
                    terminateReading = true;
                    break;
                }

                // set header 
                if (!isHeader && currentLine.Trim().StartsWith(Constants.Conversion.DIRECTX_OPEN_BRACKET, StringComparison.Ordinal)) {
                    isHeader = true;
                }

                // After the mesh is found, the next line with a bracket past column zero ends
                // collection. That line is still appended.
                if (isMeshFound) {
                    if (currentLine.IndexOf(Constants.Conversion.DIRECTX_OPEN_BRACKET, StringComparison.OrdinalIgnoreCase) > 0
                        || currentLine.IndexOf(Constants.Conversion.DIRECTX_CLOSE_BRACKET, StringComparison.OrdinalIgnoreCase) > 0) {
                        isParsingFinished = true;
                    }
                }

                // find mesh word and change read status
                if (isHeader && !isMeshFound && currentLine.IndexOf(Constants.Conversion.DIRECTX_OPEN_BRACKET, StringComparison.Ordinal) > 0) {
                    isMeshFound = true;
                }

                // read information of head block
                if (isHeader) {
                    singleBlockBuilder.Append(currentLine + Constants.Conversion.DIRECTX_SEPARATOR_EOL);
                }

                currentLine = streamReader.ReadLine();
            }
            // The collected text is stored even after a cancel, so it may be partial.
            singleBlockLine = singleBlockBuilder.ToString();
            return isSucceed;
        }

        /// <summary>
        /// splits the block into the vertex part and the face part and reads both.
        /// </summary>
        /// <param name="block"></param>
        private void readSingleBlock(string block)
        {
            int current = -1;

            // The first separator divides the leading vertex part from the face part.
            current = block.IndexOf(Constants.Conversion.DIRECTX_SEPARATOR_SPACE, StringComparison.Ordinal);
            // If there is no separator, neither vertices nor faces are read.
            if (current > 0) {
                string vertexBlock = block.Substring(0, current);
                readSingleBlockFace(vertexBlock);
                // The split skips two characters after the split point and leaves the block's last
                // character off.
                string faceBlock = block.Substring(current + 2, block.Length - (current + 3));
                readSingleBlockPlane(faceBlock);
            }
        }

        /// <summary>
        /// 그리기에 필요한 점에 대한 정보와 삼각형을 그리기 위해 각 개별 정점에 살고 있는 인덱스번호를 저장한다.
        /// 점에 대한 정보와 인덱스정보가 모두 파악된 상황에서만 실제 그리기 작업에 들어간다.
        /// </summary>
        /// <param name="block"></param>
        private void readSingleBlockFace(string block)
        {
            int current = -1;
            int currentPosition = 0;
            int neededLength = 0;
            int totalVertices = 0;
            string singleLine = string.Empty;
            float[] point = new float[3];

            /* first process for vertices */
            current = block.IndexOf(Constants.Conversion.DIRECTX_SEPARATOR_SPACE, StringComparison.OrdinalIgnoreCase);
            // Counts are parsed as Int32.
            totalVertices = Int32.Parse(block.Substring(0, current), CultureInfo.InvariantCulture);
            currentPosition = current + 1;
            for (int eachVertex = 0; eachVertex < totalVertices; eachVertex++) {
                for (int eachPoint = 0; eachPoint < 3; eachPoint++) {
                    current = block.IndexOf(Constants.Conversion.DIRECTX_SEPARATOR_SPACE, currentPosition, StringComparison.Ordinal);
                    if (current > 0) {
                        neededLength = current - currentPosition;
                    }
                    else {
                        neededLength = block.Length - currentPosition;
                    }
                    singleLine = block.Substring(currentPosition, neededLength);
                    // Invariant culture makes '.' the decimal point regardless of the machine's
                    // locale.
                    point[eachPoint] = (float)Convert.ToDouble(singleLine, CultureInfo.InvariantCulture);
                    currentPosition = current + 1;
                }

                IxtadorPoint ixtadorPoint = new IxtadorPoint(point[0], point[1], point[2]);
                vertices.Add(ixtadorPoint);
                // One extra character is skipped between consecutive vertices.
                currentPosition++;
            }
        }

        private void readSingleBlockPlane(string block)
        {
            int dataIndex = -1;
            int currentPosition = 0;
            int neededLength = 0;
            int totalPolygons = 0;
            int current = 0;
            string singleLine = string.Empty;

            dataIndex = block.IndexOf(Constants.Conversion.DIRECTX_SEPARATOR_SPACE, StringComparison.Ordinal);
            totalPolygons = Int32.Parse(block.Substring(0, dataIndex), CultureInfo.InvariantCulture.NumberFormat);
            currentPosition = dataIndex + 1;
            IList<Ixtador3DFace> faceList = new List<Ixtador3DFace>();
            List<IxtadorPoint> pointList = new List<IxtadorPoint>();
            for (int eachPolygon = 0; eachPolygon < totalPolygons; eachPolygon++) {

                dataIndex = block.IndexOf(Constants.Conversion.DIRECTX_SEPARATOR_SPACE, currentPosition, StringComparison.Ordinal);
                neededLength = dataIndex - currentPosition;
                current = Int32.Parse(block.Substring(currentPosition, neededLength), CultureInfo.InvariantCulture.NumberFormat);
                // Each face is prefixed by the number of indices it holds.
                int[] eachPolygonIndex = new int[current];

                // reading polygon information
                currentPosition = dataIndex + 1;
                for (int i = 0; i < current; i++) {
                    dataIndex = block.IndexOf(Constants.Conversion.DIRECTX_SEPARATOR_COMMA, currentPosition, StringComparison.Ordinal);

                    // considering DirectX data in case of comma or semicoln
                    if (dataIndex == -1 || dataIndex > block.IndexOf(Constants.Conversion.DIRECTX_SEPARATOR_SEMICOLON, currentPosition, StringComparison.Ordinal)) {
                        dataIndex = block.IndexOf(Constants.Conversion.DIRECTX_SEPARATOR_SEMICOLON, currentPosition, StringComparison.Ordinal);

                        // in case of last data of one block
                        if (dataIndex == -1) {
                            dataIndex = block.IndexOf(Constants.Conversion.DIRECTX_SEPARATOR_SPACE, currentPosition, StringComparison.Ordinal);
                        }
                    }

                    // slice portion of total block and change to integer type
                    neededLength = dataIndex - currentPosition;
                    singleLine = block.Substring(currentPosition, neededLength);
                    int value = Int32.Parse(singleLine, CultureInfo.InvariantCulture);
                    eachPolygonIndex[i] = value;    // filling array
                    currentPosition = dataIndex + 1; // increasing current position
                }

                foreach (int each in eachPolygonIndex) {
                    // Out-of-range indices are dropped, so a face can end up with fewer points
                    // than its count says.
                    if (each < vertices.Count && each >= 0) {
                        pointList.Add(vertices[each].Clone());
                    }
                }

                faceList = FileConversionUtil.Create3DFaces(pointList);
                // The point list is reused for every face, so it is emptied after the faces are
                // built.
                pointList.Clear();
                if (faceList.Count > 0) {
                    foreach (IxtadorShape shape in faceList) {
                        DocumentOfShapes.LayerList[0].ShapeList.Add(shape);
                    }
                }
                currentPosition++;/* next line */
            }
        }

        /// <summary>
        /// directX 스타일: x seperator x
        /// seperator = spac
        /// </summary>
        /// <returns></returns>
        private string optimizeLine()
        {
            string processingData = string.Empty;
            string patternString = string.Empty;

            // if data is empty
            if (singleBlockLine == null) {
                return string.Empty;
            }

            processingData = singleBlockLine;

            // removing unnecessary stuffs such as header and other parts using regular expression
            // pattern for {} : {[0-9a-zA-Z -_=]*}
            patternString = @"\}+[^\}]*\{";
            Regex currentRegex = new Regex(patternString, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);
            processingData = currentRegex.Match(processingData).ToString();

            /* remove other bracket */
            patternString = @"[{}]";
            currentRegex = new Regex(patternString);
            processingData = currentRegex.Replace(processingData, string.Empty);

            /* remove commented line such as line started with ; or // */
            patternString = @"^(\s*)(;+|//+)[^\r\n]*(\r\n?)";
            // A comment line is removed only when a line break follows it.
            currentRegex = new Regex(patternString, RegexOptions.IgnoreCase);
            processingData = currentRegex.Replace(processingData, string.Empty);

            /* replace \t or duplicated space by single space */
            patternString = @"[\t]+|\s;|\s+";
            currentRegex = new Regex(patternString);
            processingData = currentRegex.Replace(processingData, Constants.Conversion.DIRECTX_SEPARATOR_SPACE);

            currentRegex = null;

            return processingData;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Dispose of unmanaged resources
            Dispose(true);

            // Suppress finalization
            GC.SuppressFinalize(this);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage",
          "CA2213:DisposableFieldsShouldBeDisposed")]
        private void Dispose(bool disposing)
        {
            if (!this.isDisposed) {
                if (disposing) {
                    if (streamReader != null) {
                        streamReader.Dispose();
                    }
                }
                this.isDisposed = true;
            }
        }

        #endregion
    }
}
