/*
 * Reads a binary stream as a sequence of fixed-size records, each copied into a TagDig structure,
 * and turns them into lines and polylines on a new layer of the shape document. Both ReadFile
 * overloads wrap the source in a BinaryReader held in m_DigReader and call parsingDigFile, which
 * adds the layer and calls readFileContents. readFileContents chains consecutive points into a
 * polyline and flushes it as a shape whenever a record with a nonzero B field starts a new run.
 * Shapes always go to LayerList[0], and the reader is closed once parsing ends.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;

using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Writers;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Factory;

namespace Ixtador.Conversion.Files.Readers
{
    /// <summary>
    /// Reads DIG files and converts their records into line and polyline shapes.
    /// </summary> 
    [FileConversionComponent(ConversionType.Read, typeof(DigReader),
      "DIG")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
      "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public class DigReader : FileReader, IDisposable
    {
        /// <summary>
        /// Shared by parsingDigFile and readFileContents; set by either ReadFile overload before
        /// parsing begins.
        /// </summary>
        private BinaryReader m_DigReader;
        private bool m_Disposed;

        /// <summary>
        /// The caller keeps the stream, but parsingDigFile closes m_DigReader, and
        /// BinaryReader.Close also closes the underlying stream.
        /// </summary>
        protected override bool ReadFile(System.IO.Stream stream)
        {
            bool isSucceed = false;
            // initialize reader for Stream
            try {
                m_DigReader = new BinaryReader(stream);
                isSucceed = parsingDigFile();
            }
            catch (System.IO.IOException) {
                throw;
            }

            return isSucceed;
        }

        protected override bool ReadFile(string filePath)
        {
            // basic validation check
            Stream stream = null;
            bool isSucceed = false;
            // A missing path throws FileNotFoundException rather than returning false.
            if (File.Exists(filePath)) {
                try {
                    // to make sure StreamReader is always closed 
                    // both success and failure case
                    // the code is intentionally doesn't include
                    // using(){ } since IDisposable implenetation of 
                    // wapper class takes care of resource allocation.
#pragma warning disable
                    stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    m_DigReader = new BinaryReader(stream);
                    isSucceed = parsingDigFile();
#pragma warning restore
                }
                catch (System.IO.IOException) {
                    throw;
                }
                finally {
                    // makes sure to close file stream reader
                    if (stream != null) {
                        // Runs on success and on failure, so the file handle is released even when
                        // parsing throws.
                        stream.Close();
                    }
                }
            }
            else {
                throw new FileNotFoundException();
            }

            return isSucceed;
        }

        protected override void OnAfterPreprocessedData()
        {
            base.OnAfterPreprocessedData();
        }

        protected override void OnAfterPostProcessedData()
        {
            base.OnAfterPostProcessedData();
        }

        private bool parsingDigFile()
        {
            bool isSucceed = true;
            bool isCanceled = false;

            // A null document throws FileNotFoundException, so callers see the same exception type
            // as for a missing file.
            if (DocumentOfShapes != null) {
                IxtadorLayer layer = new IxtadorLayer();
                layer.LayerName = Resources.StringResource.DrillFileConvention_LayerId_Silkscreen_Upper;
                DocumentOfShapes.LayerList.Add(layer);
                try {
                    // readFileContents returns false only when the context reports a cancel, so a
                    // false result from here means the read was canceled.
                    isCanceled = !readFileContents();
                    isSucceed = !isCanceled;
                }
                catch (System.IO.IOException) {
                    throw;
                }
            }
            else {
                throw new FileNotFoundException();
            }

            // Closing here also closes the base stream, which is why the stream overload of
            // ReadFile does not close it itself.
            if (m_DigReader != null) m_DigReader.Close();
            return isSucceed;
        }

        private bool readFileContents()
        {
            bool isSucceed = true;
            // The loop runs while the counter is below the stream length, and the counter grows by
            // 30 per record, so a 300-byte stream gives ten iterations whatever fileRecordSize is.
            float total = m_DigReader.BaseStream.Length;
            float current = 0;

            const int Divider = 30;

            Type board = Type.GetType(Constants.Conversion.TYPE_DIG_BOARDDATA);
            // The unmanaged size of the record type sets how many bytes each iteration reads.
            int fileRecordSize = Marshal.SizeOf(board);

            IxtadorPoint currentPoint = new IxtadorPoint();
            IxtadorPolyline polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            while (current < total) {
                if (FileReaderContext != null && FileReaderContext.IsCanceled) {
                    isSucceed = false;
                    break;
                }

                byte[] readingData = new byte[fileRecordSize];
                m_DigReader.Read(readingData, 0, fileRecordSize);
                // The buffer is pinned only while PtrToStructure copies it into TagDig and is
                // freed at once, so no pinned handle outlives an iteration.
                GCHandle dataHandle = GCHandle.Alloc(readingData, GCHandleType.Pinned);
                TagDig tag = (TagDig)Marshal.PtrToStructure(dataHandle.AddrOfPinnedObject(), board);
                dataHandle.Free();
                // Records with any other ElementType are skipped, but they still advance the
                // counter.
                if (tag.ElementType == 71) {
                    int length = polyline.Vertices.Count;
                    // currentPoint is reused for every record, so only clones of it are stored in
                    // a polyline.
                    currentPoint.X = (float)tag.I1;
                    currentPoint.Y = (float)tag.I2;
                    // A nonzero B ends the current run. Example: B=1 (0,0), then B=0 for (10,0),
                    // (10,10) and (0,0), then B=1 (5,5). At (5,5) there are four vertices, the
                    // last differs from (5,5), and the first equals the last, so (0,0) is removed
                    // and a closed three-vertex polyline is stored.
                    if (tag.B != 0) {
                        // When the last vertex equals the new point, nothing happens and the run
                        // goes on.
                        if (length > 1 && !polyline.Vertices[length - 1].EqualXY(currentPoint)) {
                            // A two-vertex run is stored as a single line, not as a polyline.
                            if (length == 2) {
                                IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
                                line.StartPoint = polyline.Vertices[0];
                                line.EndPoint = polyline.Vertices[1];
                                this.DocumentOfShapes.LayerList[0].ShapeList.Add(line);
                            }
                            else {
                                if (polyline.Vertices[0].EqualXY(polyline.Vertices[length - 1])) {
                                    polyline.Vertices.RemoveAt(length - 1);
                                    polyline.Closed = true;
                                    this.DocumentOfShapes.LayerList[0].ShapeList.Add(polyline);
                                }
                                else {
                                    this.DocumentOfShapes.LayerList[0].ShapeList.Add(polyline);
                                }
                            }
                            polyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                            polyline.Vertices.Add(currentPoint.Clone());
                        }
                        else if (length <= 1) {
                            polyline.Vertices.Clear();
                            polyline.Vertices.Add(currentPoint.Clone());
                        }
                    }
                    else {
                        // With B zero, a point is appended only when a run exists and the point
                        // differs from the last vertex. A point that arrives before any run has
                        // started is lost.
                        if (length > 0 && !polyline.Vertices[length - 1].EqualXY(currentPoint)) {
                            polyline.Vertices.Add(currentPoint.Clone());
                        }
                    }
                }
                current += Divider;
            }

            // The last run is stored even with a single vertex, and it is never tested for being
            // closed.
            if (polyline.Vertices.Count > 0) {
                DocumentOfShapes.LayerList[0].ShapeList.Add(polyline);
            }
            return isSucceed;
        }

        #region IDisposable 멤버

        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// m_Disposed makes repeated calls do nothing after the first.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.m_Disposed) {
                if (disposing) {
                    if (this.m_DigReader != null)
                        this.m_DigReader.Dispose();

                    if (this.m_DigReader != null)
                        this.m_DigReader.Dispose();
                }
            }
            m_Disposed = true;
        }

        #endregion
    }
}
