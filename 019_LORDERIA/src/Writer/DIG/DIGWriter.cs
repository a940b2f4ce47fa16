/*
 * Converts LORDERIA drawing entities into a file of fixed-size binary DIG records. Each record is
 * built by loading the shared strucDIG struct with SetParams and copying it through the pinned
 * buff array into the output stream in WriteDIGEntity. OpenFileStream creates the file,
 * BeforeWriteEntityList reads the document header (extents, scale, reference position) and emits a
 * REFSYSTEM record, the WriteEntity* overrides emit the geometry, and AfterWriteEntityList emits a
 * record whose type byte is the character '#'. Geometry becomes move and draw records whose
 * coordinates are the point minus the reference position, multiplied by the scale and truncated to
 * int. Elliptical arcs, Bézier curves and splines are sampled into short straight steps, text is
 * exploded into SHX shapes or TrueType outlines, and hatches are filled into line entities before
 * being written; XLine and Ray clip against the header extents, so they rely on WriteHeader having
 * stored headerInfo first.
 */
#region Using directives

using System;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using LORDERIA.ObjectLibrary;
using LORDERIA.Hatching;
using LORDERIA.TTF.TTFDataStructures;
using LORDERIA.TTF;
using LORDERIA.Text.Shx2Fnt;
using LORDERIA.Writer;
#endregion

namespace LORDERIA.Writer.DIG
{
    /// <summary>
    /// Write LORDERIAEntities to a DIG 832K file
    /// </summary>
    public class DIGWriter : FileWriter
    {
        #region Attributes

        /// <summary>
        /// The values 0 and 1 match the last SetParams argument passed by WriteDraw and WriteMove:
        /// 1 is used for the first point of a figure and 0 for each point drawn after it, here and
        /// in the entity writers.
        /// </summary>
        private const byte digDraw = 0;
        private const byte digMove = 1;
        /// <summary>
        /// Hatch patterns for LORDERIAHatchEx fills, built on the first GetHatchExPatternList call
        /// from the header extents and units and then reused for the life of this writer.
        /// </summary>
        private ArrayList patList;
        /// <summary>
        /// Output stream, null until OpenFileStream succeeds with a non-empty FileName;
        /// WriteDIGEntity writes to it directly, so a stream must be open before any record is
        /// produced.
        /// </summary>
        private FileStream fileStreamWriter = null;
        /// <summary>
        /// Document header captured by WriteHeader; XLine and Ray take the drawing extents from it,
        /// so they need WriteHeader to have run first, which BeforeWriteEntityList does.
        /// </summary>
        private LORDERIAHeader headerInfo = null;
        /// <summary>
        /// The single record that the writers fill through SetParams right before calling
        /// WriteDIGEntity; its values are overwritten for each record.
        /// </summary>
        private tagDig strucDIG;
        /// <summary>
        /// Scratch bytes the struct is marshalled into, allocated once in the constructor at
        /// strucSize bytes and reused for each record.
        /// </summary>
        private byte[] buff;
        /// <summary>
        /// Marshalled size of tagDig in bytes, which is also the length of every record written to
        /// the file.
        /// </summary>
        private int strucSize;

        #region Imported from GDI32.dll

        /// <summary>
        /// GDI and user32 entry points; GetGlyphOutline, GetCharABCWidths, GetTextMetrics,
        /// CreateDC, SelectObject, DeleteDC and DeleteObject are the ones ExplodeTtfString calls to
        /// read glyph outlines and character widths from a device context.
        /// </summary>
        [DllImport("gdi32")]
        private static extern int GetCharABCWidths(IntPtr hDC, int uFirstChar, int uLastChar, ref ABC lpabc);

        [DllImport("gdi32")]
        public static extern IntPtr CreateDC(string lpDriverName, string lpDeviceName, string lpOutput, IntPtr devMode);

        [DllImport("gdi32")]
        private static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr ptr);

        [DllImport("user32")]
        public static extern int ReleaseDC(int hwnd, int hdc);

        [DllImport("gdi32")]
        private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32")]
        private static extern IntPtr CreateFontIndirect(ref LOGFONT lpLogFont);

        [DllImport("gdi32")]
        public static extern IntPtr DeleteObject(IntPtr hObject);

        [DllImport("gdi32")]
        public static extern IntPtr DeleteDC(IntPtr hDC);

        [DllImport("Gdi32.dll", CharSet = CharSet.Auto)]
        public static extern int GetTextMetrics(IntPtr hDC, ref TEXTMETRIC lpMetrics);

        [DllImport("gdi32.dll")]
        private static extern uint GetGlyphOutline(IntPtr hdc, uint uChar, uint uFormat, out GLYPHMETRICS lpgm,
            uint cbBuffer, IntPtr lpvBuffer, ref MAT2 lpmat2);

        [DllImport("Ttf.dll",
             CharSet = CharSet.Ansi,
             CallingConvention = CallingConvention.StdCall)]
       private static extern int GetTTFCharLogo(
            int nChar,				//input	: 입력할 문ALT::char
            float dHeight,				//input	: 문ALT::char Size
            [MarshalAs(UnmanagedType.LPStr)] string chFontFace,		//input	: Font 명
            int nStyle,				//input : Font Style  0:보통   1:돋음 2:Italic 1|2
            int nFillStyle,				//input,Data:0:Contour(Outline)   1:Solid    2:Hatch
            int nHatchAngle,			//input : Hatch 일 경우의 간격 Angle
            float fGap,				//input : 문ALT::char 사이 간격
            float fBorderGap,			//input : Border 와 문ALT::char 사이의 간격
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4)]  int[] pKurn,  //Data
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4)] int[] pArray,             //Data
            /* 가변 */
            int ArraySize         //input,Data : pArray 의 크기
            );



        #endregion
        #endregion

        /// <summary>
        /// Creates a new instance of DIGWriter class
        /// </summary>
        public DIGWriter()
        {
            // Sets the export type string inherited from FileWriter to DIG.
            ExportFileType = "DIG";

            // Starts the reusable record as a DORMANT type with zeroed integer fields and b set to
            // 1; later SetParams calls overwrite these values before anything is written.
            strucDIG.type = (byte)DIGType.DORMANT;
            strucDIG.i1 = 0;
            strucDIG.i2 = 0;
            strucDIG.i3 = 0;
            strucDIG.i4 = 0;
            strucDIG.i5 = 0;
            strucDIG.i6 = 0;
            strucDIG.i7 = 0;
            strucDIG.b = 1;

            // Marshal.SizeOf gives the unmanaged size of tagDig including any padding from its
            // layout, so buff matches exactly what StructureToPtr writes into it.
            strucSize = Marshal.SizeOf(typeof(tagDig));
            buff = new byte[strucSize];
        }

        /// <summary>
        /// Copies the export file name, real-time flag and scale factor from the document header
        /// into this writer; each property reads GetHeader again.
        /// </summary>
        protected override void SetDefaults()
        {
            //
            // Collect All the necessary information from the document and set the 
            // members of this object
            // For example the file name, the scalefactor, the real-flag
            //
            FileName = docAccessInterface.GetHeader().ExportFileName;
            RealTime = docAccessInterface.GetHeader().RealTime;
            ScaleFactor = docAccessInterface.GetHeader().ScaleFactor;
        }

        protected override void BeforeWriteEntityList()
        {
            //
            // Collect All the necessary information from the document and set the 
            // members of this object
            // For example the file name, the scalefactor, ...
            // 
            WriteHeader();
            // WriteHeader must run first because it sets headerInfo, ScaleFactor and
            // CurrentPosition, which the entity writers use; the REFSYSTEM record with zeroed
            // parameters follows it.
            strucDIG.SetParams((byte)DIGType.REFSYSTEM, 0, 0, 0, 0, 0, 0, 0, 0);
            WriteDIGEntity();
        }

        protected override void AfterWriteEntityList()
        {
            byte type;
             // Convert.ToByte('#') gives the character code of '#', used as the type byte of the
             // final record; every other parameter is zero.
             type = Convert.ToByte('#');
             strucDIG.SetParams(type, 0, 0, 0, 0, 0, 0, 0, 0);
             WriteDIGEntity();
        }

        protected override bool OutputStreamAvailable()
        {
            // Reports a stream as available whenever the field holds a reference.
            return !(fileStreamWriter == null);
        }

        /// <summary>
        /// Creates the file named by FileName, truncating an existing one because of
        /// FileMode.Create, after closing any stream opened earlier. With an empty FileName no new
        /// stream is created yet true is still returned; an exception is logged, the stream is
        /// closed and cleared, and false is returned.
        /// </summary>
        protected override bool OpenFileStream()
        {
            bool rv = false;
            try
            {
                //
                // Check if there is already a fileStream open, this may happen if
                // the User has altered the FileName
                //
                if (fileStreamWriter != null)
                {
                    fileStreamWriter.Close();
                }

                if (FileName != "")
                {
                    fileStreamWriter = new FileStream(FileName, FileMode.Create, FileAccess.Write);
                }
                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMDWriter.CreateFileStream() : " + ex.Message);
                if (fileStreamWriter != null)
                {
                     fileStreamWriter.Close();
                }
                fileStreamWriter = null;
                rv = false;
            }
            return rv;
        }

        /// <summary>
        /// Close the file stream
        /// </summary>
        protected override void CloseFileStream()
        {
            // Closes the stream if one exists; the field keeps its reference, so
            // OutputStreamAvailable keeps returning true afterwards.
            if (fileStreamWriter != null)
            {
                fileStreamWriter.Close();
            }
        }

        /// <summary>
        /// Converts a LORDERIAEntityLine to DIG format and writes it in the fileWriter
        /// </summary>
        /// <param name="entity">LORDERIAEntity, interpreted as LORDERIAEntityLine</param>
        /// <returns>true if successful, otherwise false</returns>
        protected override bool WriteEntityLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;
            LORDERIALine line;

            try
            {
                double x1, y1, x2, y2;

                // Both end points are taken relative to CurrentPos, not to each other: the start
                // is written as a move record (last argument 1) and the end as a draw record (last
                // argument 0). For example StartPoint (105, 40), CurrentPos (100, 20) and scale 2
                // give the move (10, 40).
                line = (LORDERIALine)entity;
                x1 = (line.StartPoint.X - CurrentPos.X) * scale;
                y1 = (line.StartPoint.Y - CurrentPos.Y) * scale;
                x2 = (line.EndPoint.X - CurrentPos.X) * scale;
                y2 = (line.EndPoint.Y - CurrentPos.Y) * scale;

                // A point that lands exactly on CurrentPos gives (0, 0) and no record; the test is
                // made before truncation, so a value such as (0.4, 0) is still written, as (0, 0).
                if (x1 != 0 || y1 != 0)
                {
                    // The int cast truncates toward zero, so 12.9 becomes 12 and -12.9 becomes
                    // -12.
                    strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x1, (int)y1, 0, 0, 0, 0, 0, 1);
                    WriteDIGEntity();
                }

                if (x2 != 0 || y2 != 0)
                {
                    strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x2, (int)y2, 0, 0, 0, 0, 0, 0);
                    WriteDIGEntity();
                }

                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityLine() : " + ex.Message);
            }
            return rv;
        }
        
        /// <summary>
        /// Changes the entity's type to ELLIPTICALARC on the same object and sends it back through
        /// WriteEntity, so it is written by whatever handler that type is dispatched to; the caller
        /// sees the changed type afterwards. Exceptions from that call are logged and give false.
        /// </summary>
        protected override bool WriteEntityArc(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;

            try
            {
                entity.EntityType = EN_EntityType.ELLIPTICALARC;
                WriteEntity(ref entity);
                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityArc() : " + ex.Message);
            }

            return rv;
        }

        /// <summary>
        /// Handled the same way as WriteEntityArc: the circle's type is set to ELLIPTICALARC on the
        /// same object and it is dispatched again through WriteEntity.
        /// </summary>
        protected override bool WriteEntityCircle(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;

            try
            {
                entity.EntityType = EN_EntityType.ELLIPTICALARC;
                WriteEntity(ref entity);
                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityCircle() : " + ex.Message);
            }
            return rv;
        }


        /// <summary>
        /// Points produce no DIG record; the method reports success without writing anything.
        /// </summary>
        protected override bool WriteEntityPoint(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;

            try
            {
                rv = true;
            }
  
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityPoint() : " + ex.Message);
            }

            return rv;
        }

        /// <summary>
        /// Converts a LORDERIAEntityInsert to DIG format and writes it in the fileWriter
        /// </summary>
        /// <param name="entity">LORDERIAEntity, interpreted as LORDERIAEntityInsert</param>
        /// <returns>true if successful, otherwise false</returns>
        protected override bool WriteEntityInsert(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;
            // ExtractInsertEntities fills this list with clones of the block's entities, nested
            // inserts flattened and the insert transform applied, so the block definition itself
            // is left as it is.
            ArrayList insArray = new ArrayList();

            LORDERIAInsert insertEty = (LORDERIAInsert)entity;

            //
            // Insert 를 구성하는 각 Entity 들을 Insert 변환과 함께 배열에 넣어준다. 
            //
            ExtractInsertEntities(ref insArray, ref insertEty);

            //
            // 배열에 들어있는 Entity 들을 실제 그린다. 
            //
            foreach (LORDERIAEntity ety1 in insArray)
            {
                // A copy of the loop variable is needed because a foreach variable cannot be
                // passed by ref; each flattened entity is dispatched by type through WriteEntity.
                LORDERIAEntity ety = ety1;
                WriteEntity(ref ety);
            }

            insArray.Clear();
   
            return rv;
        }

        /// <summary>
        /// Only checks that the entity casts to LORDERIAUnKnown: nothing is written, and a failed
        /// cast is logged and gives false.
        /// </summary>
        protected override bool WriteEntityUnKnown(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;
            LORDERIAUnKnown uEty;
            try
            {
                uEty = (LORDERIAUnKnown)entity;
                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityUnKnown() : " + ex.Message);
            }

            return rv;
        }

        protected override bool WriteEntityLWPolyLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;

            try
            {
                // The lightweight polyline is written through its EntityList, each sub-entity
                // dispatched by type through WriteEntity; a copy of the loop variable is made
                // because WriteEntity takes its argument by ref.
                ETLLWPolyLine line = (ETLLWPolyLine)entity;
                foreach (LORDERIAEntity ety in line.EntityList)
                {
                    LORDERIAEntity tempEty = ety;
                    WriteEntity(ref tempEty);
                }
                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityPolyLine() : " + ex.Message);
            }


            return rv;
        }

        /// <summary>
        /// Converts a LORDERIAEntityPolyLine to DIG format and writes it in the fileWriter
        /// </summary>
        /// <param name="entity">LORDERIAEntity, interpreted as LORDERIAEntityPolyLine</param>
        /// <returns>true if successful, otherwise false</returns>
        protected override bool WriteEntityPolyLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;
            try
            {
                LORDERIAPolyLine polyLine = (LORDERIAPolyLine)entity;

                // Writes a move to vertex 0 and a draw to each later vertex, all relative to
                // CurrentPos; with no vertices nothing is written. For example three vertices on a
                // CLOSED polyline give a move, two draws and one closing draw, four records in all
                // unless some land on CurrentPos.
                int numVertices = polyLine.VerticesNo;
                double x1, y1, x2, y2;

                if (numVertices > 0)
                {
                    x1 = (polyLine[0].Vertex.X - CurrentPos.X) * scale;
                    y1 = (polyLine[0].Vertex.Y - CurrentPos.Y) * scale;
                    if (x1 != 0 || y1 != 0)
                    {
                        strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x1, (int)y1, 0, 0, 0, 0, 0, 1);
                        WriteDIGEntity();
                    }
                }

                for (int i = 1; i < numVertices; i++)
                {
                    // Both branches write the same straight draw to vertex i, so a curve point on
                    // the previous vertex does not change the output.
                    if (polyLine[i - 1].Vertex.IsCurvePoint)
                    {
                        x2 = (polyLine[i].Vertex.X - CurrentPos.X) * scale;
                        y2 = (polyLine[i].Vertex.Y - CurrentPos.Y) * scale;
                        if (x2 != 0 || y2 != 0)
                        {
                            strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x2, (int)y2, 0, 0, 0, 0, 0, 0);
                            WriteDIGEntity();
                        }
                    }
                    else
                    {
                        x2 = (polyLine[i].Vertex.X - CurrentPos.X) * scale;
                        y2 = (polyLine[i].Vertex.Y - CurrentPos.Y) * scale;
                        if (x2 != 0 || y2 != 0)
                        {
                            strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x2, (int)y2, 0, 0, 0, 0, 0, 0);
                            WriteDIGEntity();
                        }
                    }
                }
    
                // The closing draw back to vertex 0 is added only when Flag equals CLOSED exactly.
                int flag = polyLine.Flag;

                if (flag == (int)EN_PolyLineFlag.CLOSED)
                {
                    // 끝점 다시 빗금은 넣지 않는다.
                    x2 = (polyLine[0].Vertex.X - CurrentPos.X) * scale;
                    y2 = (polyLine[0].Vertex.Y - CurrentPos.Y) * scale;
                    if (x2 != 0 || y2 != 0)
                    {
                        strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x2, (int)y2, 0, 0, 0, 0, 0, 0);
                        WriteDIGEntity();
                    }
                }
                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityPolyLine() : " + ex.Message);
            }
            return rv;
        }

        protected override bool WriteEntityMLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;
            try
            {
                ETLMLine mline = (ETLMLine)entity;
                int numVertices = mline.NoOfVertices;
                // Each vertex holds two offset parameters per line element, so the loop below
                // steps i by 2: Offsets[i] shifts the point along the vertex's miter direction and
                // Offsets[i + 1] along its segment direction. With NoOfLines 3 this gives i = 0, 2
                // and 4.
                int numOfOffsets = 2 * mline.NoOfLines;
                // mStart and mEnd hold the first and last point of the element being drawn; they
                // are set inside the segment loop, which runs only when there are two or more
                // vertices.
                double mStartX = 0, mStartY = 0, mEndX = 0, mEndY = 0, x1 = 0, y1 = 0, x2 = 0, y2 = 0;
                for (int i = 0; i <= numOfOffsets - 1; i += 2)
                {
                    // Walks each segment from vertex j - 1 to vertex j, writing at most one move
                    // and one draw per segment.
                    for (int j = 1; j < numVertices; j++)
                    {
                        // Atan2 turns each direction vector into an angle so an offset can be
                        // applied as offset times (cos, sin); for a miter direction (0, 1) and
                        // offset 0.5 the point moves 0.5 up from the base point.
                        double angle11 = Math.Atan2(mline[j - 1].MiterDirectionY, mline[j - 1].MiterDirectionX);
                        double angle21 = Math.Atan2(mline[j].MiterDirectionY, mline[j].MiterDirectionX);
                        double angle12 = Math.Atan2(mline[j - 1].SegmentDirectionY, mline[j - 1].SegmentDirectionX);
                        double angle22 = Math.Atan2(mline[j].SegmentDirectionY, mline[j].SegmentDirectionX);
                        x1 = mline[j - 1].BaseX + mline[j - 1].Offsets[i] * Math.Cos(angle11);
                        y1 = mline[j - 1].BaseY + mline[j - 1].Offsets[i] * Math.Sin(angle11);
                        x2 = mline[j].BaseX + mline[j].Offsets[i] * Math.Cos(angle21);
                        y2 = mline[j].BaseY + mline[j].Offsets[i] * Math.Sin(angle21);

                        // The first segment's start, taken before the segment-direction shift
                        // below, is kept for the optional joining draw after the loop.
                        if (j == 1)
                        {
                            mStartX = x1;
                            mStartY = y1;
                        }
                        // The element's end point is the last vertex shifted by its miter offset
                        // and then by its segment-direction offset along the last vertex's segment
                        // direction.
                        if (j == numVertices - 1)
                        {
                            mEndX = x2 + mline[numVertices - 1].Offsets[i + 1] * Math.Cos(angle22);
                            mEndY = y2 + mline[numVertices - 1].Offsets[i + 1] * Math.Sin(angle22);
                        }
                        // A move is written at the first segment, and again wherever the previous
                        // vertex has a nonzero segment-direction offset, because that shift puts
                        // this segment's start away from where the previous draw ended.
                        if (mline[j - 1].Offsets[i + 1] != 0 || j == 1)
                        {
                            x1 += mline[j - 1].Offsets[i + 1] * Math.Cos(angle12);
                            y1 += mline[j - 1].Offsets[i + 1] * Math.Sin(angle12);

                            if (numVertices > 0)
                            {
                                double x1n = (x1 - CurrentPos.X) * scale;
                                double y1n = (y1 - CurrentPos.Y) * scale;

                                if (x1n != 0 || y1n != 0)
                                {
                                    strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x1n, (int)y1n, 0, 0, 0, 0, 0, 1);
                                    WriteDIGEntity();
                                }
                            }
                        }

                        // The draw goes to vertex j's miter-offset point, without the
                        // segment-direction shift.
                        double x2n = (x2 - CurrentPos.X) * scale;
                        double y2n = (y2 - CurrentPos.Y) * scale;

                        if (x2n != 0 || y2n != 0)
                        {
                            strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x2n, (int)y2n, 0, 0, 0, 0, 0, 0);
                            WriteDIGEntity();
                        }
                    }

                    // When bit value 2 of Flags is set, a move to the element's end point and a
                    // draw back to its start join the two ends.
                    if ((mline.Flags & 2) == 2)
                    {
                        if (numVertices > 0)
                        {
                            double mEndXn = (mEndX - CurrentPos.X) * scale;
                            double mEndYn = (mEndY - CurrentPos.Y) * scale;

                            if (mEndXn != 0 || mEndYn != 0)
                            {
                                strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)mEndXn, (int)mEndYn, 0, 0, 0, 0, 0, 1);
                                WriteDIGEntity();
                            }
                        }

                        double mStartXn = (mStartX - CurrentPos.X) * scale;
                        double mStartYn = (mStartY - CurrentPos.Y) * scale;
                        if (mStartXn != 0 || mStartYn != 0)
                        {
                            strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)mStartXn, (int)mStartYn, 0, 0, 0, 0, 0, 0);
                            WriteDIGEntity();
                        }
                    }
                }
                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityMLine() : " + ex.Message);
            }

            return rv;
        }
        /// <summary>
        /// Converts a LORDERIAEntityText to DIG format and writes it in the fileWriter
        /// </summary>
        /// <param name="entity">LORDERIAEntity, interpreted as LORDERIAEntityText</param>
        /// <returns>true if successful, otherwise false</returns>
        protected override bool WriteEntityMText(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;
            try
            {
                //
                // 문자열을 분해하여 
                //
                ETLMText txtEty = (ETLMText)entity;
                // ExplodeMTextString splits the MText string into TextInfo parts at its format
                // codes, each carrying font, style, height, width and a newLine flag; an empty
                // result writes nothing and counts as success.
                ArrayList textPart = ExplodeMTextString(ref txtEty);
                ArrayList explodeList = new ArrayList();
                if (textPart.Count == 0)
                {
                    rv = true;
                    return rv;
                }
                double lineWidth = 0;
                LORDERIAPointEx tempPoint = new LORDERIAPointEx();
                // pos is a clone so that changing its coordinates leaves the entity's InsertPoint
                // untouched.
                LORDERIAPointEx pos = (LORDERIAPointEx)txtEty.InsertPoint.Clone();
                // The direction vector converted to degrees; DirectionX 0 and DirectionY 1 give
                // 90. It is used to rotate the outline entities about the insert point during
                // layout.
                double textAngle = Math.Atan2(txtEty.DirectionY, txtEty.DirectionX) * 180 / Math.PI;
                double maxHeight = 0;
                ArrayList yMaxList = new ArrayList();
                int i = 0;
                foreach (TextInfo part in textPart)
                {
                    // First pass: turns each part into entities plus a tight and a loose bounding
                    // box; the second pass below lays the parts out in lines.
                    if (part.IsSHXFont)
                    {
                        yMaxList = new ArrayList();
                        Shx2FNTConverter conv = part.GetSHXConverter();
                        // A part whose SHX converter cannot be obtained stops the whole MText with
                        // false, before any of its entities are written.
                        if (conv == null)
                        {
                            rv = false;
                            return rv;
                        }
                        //
                        // 문자를 분해
                        //
                        double xmax, ymax;
                        // SHX parts are laid out left to right from x = 0 by ExplodeSHXString;
                        // both bounds are the same box from the origin to the returned width and
                        // tallest height.
                        ExplodeSHXString(part.text, conv, part.height, part.width, 
                                                                            ref yMaxList, out xmax, out ymax);
                        part.entityList = yMaxList;
                        part.tightBound = new Boundary(0, 0, xmax, ymax);
                        part.looseBound = new Boundary(0, 0, xmax, ymax);
                    }
                    else
                    {
                        // TrueType parts come from TTFText with kerning off; their outlines are
                        // moved into place in the layout pass.
                        TTFText ttftext = new TTFText(part.GetFontFaceName(), part.GetFontStyle(), part.text, part.height);
                        ttftext.AutoKerning = false;
                        part.entityList = ttftext.GetOutlines();
                        part.tightBound = ttftext.GetTightBoundingBox();
                        part.looseBound = ttftext.GetLooseBoundingBox();
                    }
                }


                // Second pass: the parts from startIndex to i form one line, and a line ends at
                // the last part or at a part whose successor has newLine set.
                int startIndex = 0;
                double tempMaxHeight = 0;
                double tempOriginY = 0;
                bool isFirstString = true;
                TextInfo ti = (TextInfo)textPart[0];
                // The first part is marked as starting a line, so the first group begins at index
                // 0.
                ti.newLine = true;
                double offsetY = 0;
                textPart[0] = ti;
                for (i = 0; i < textPart.Count; i++)
                {
                    ti = (TextInfo)textPart[i];
                    lineWidth += ti.tightBound.xmax;
                    // When part i ends a line, the line's maxima are completed with part i and the
                    // whole line is placed and written.
                    if ((i == textPart.Count - 1) || ((TextInfo)textPart[i + 1]).newLine)
                    {
                        if (((TextInfo)textPart[i]).tightBound.ymax > maxHeight)
                        {
                            maxHeight = ((TextInfo)textPart[i]).tightBound.ymax;
                        }
                        if (((TextInfo)textPart[i]).height > tempMaxHeight)
                        {
                            tempMaxHeight = ((TextInfo)textPart[i]).height;
                        }
                        if (isFirstString)
                        {
                            // On the first line offsetY is lowered by the gap between the tallest
                            // nominal height and the tallest tight box, which moves that line up
                            // by the gap; the same amount is added back after the line is written,
                            // so later lines keep the normal pitch.
                            offsetY -= tempMaxHeight - maxHeight;
                        }
                        // Each line starts at minus the first part's startOffset, pulling that
                        // offset back to the insert point's x.
                        lineWidth = -((TextInfo)textPart[startIndex]).startOffset;
                        // 줄간격 매트릭스
                        if (txtEty.SpacingStyle == 1)
                        {
                            // With SpacingStyle 1 the baseline drops by the line's tallest nominal
                            // height, and the next line advances by SpacingFac times 5/3 of the
                            // tallest tight box height.
                            pos.X = txtEty.InsertPoint.X;
                            pos.Y = txtEty.InsertPoint.Y - offsetY - tempMaxHeight;
                            offsetY += txtEty.SpacingFac * maxHeight * 5.0 / 3;
                        }
                        else
                        {
                            // Otherwise the entity's TextHeight sets both the drop and the pitch:
                            // with TextHeight 3 and SpacingFac 1 the pitch is 5, so the second
                            // line's baseline is at InsertPoint.Y - 3 - 5 = InsertPoint.Y - 8.
                            pos.X = txtEty.InsertPoint.X;
                            pos.Y = txtEty.InsertPoint.Y - txtEty.TextHeight - offsetY;
                            offsetY += txtEty.SpacingFac * txtEty.TextHeight * 5.0 / 3;
                        }

                        for (int j = startIndex; j <= i; j++)
                        {
                            // Each part is placed at the insert x plus the loose widths of the
                            // parts before it on the same line.
                            tempPoint.X = txtEty.InsertPoint.X + lineWidth;
                            tempPoint.Y = pos.Y;

                            foreach (LORDERIAEntity ety1 in ((TextInfo)textPart[j]).entityList)
                            {
                                LORDERIAEntity ety = ety1;
                                // Moving from the origin to tempPoint shifts the entity by
                                // tempPoint, since the parts were built starting at the origin.
                                ety.SetNewPos(new LORDERIAPointEx(), tempPoint);
                                //
                                // 빗금의 경우에는 각도를 먼저 세팅해주고 경계선을 입력해줘야 한다.
                                //
                                if (ety is LORDERIAPolyDraw)
                                {
                                    ((LORDERIAPolyDraw)ety).SetNewAngle(textAngle, txtEty.InsertPoint);
                                    // Rotated outlines are also kept in explodeList to serve as
                                    // boundaries of the hatch written after the layout.
                                    explodeList.Add(ety);
                                }

                                // Each entity, rotated or not, is written here by its type.
                                WriteEntity(ref ety);
                            }

                            // The loose box width advances the position for the next part on the
                            // line.
                            lineWidth += ((TextInfo)textPart[j]).looseBound.xmax;
                        }
                        lineWidth = 0;
                        if (isFirstString)
                        {
                            isFirstString = false;
                            offsetY += tempMaxHeight - maxHeight;
                        }
                        maxHeight = 0;
                        tempMaxHeight = 0;
                        // The next line starts after part i, with its maxima reset to zero.
                        startIndex = i + 1;
                        lineWidth = 0;
                    }
                    else
                    {
                        // Parts in the middle of a line only update the line's maxima.
                        if (((TextInfo)textPart[i]).tightBound.ymax > maxHeight)
                        {
                            maxHeight = ((TextInfo)textPart[i]).tightBound.ymax;
                        }
                        if (((TextInfo)textPart[i]).height > tempMaxHeight)
                        {
                            tempMaxHeight = ((TextInfo)textPart[i]).height;
                        }
                        if (((TextInfo)textPart[i]).originY > tempOriginY)
                        {
                            tempOriginY = ((TextInfo)textPart[i]).originY;
                        }
                    }
                }
                // When hatch patterns exist for this drawing, the collected outlines are filled by
                // a LORDERIAHatchEx written through WriteEntity; with no patterns only the
                // outlines appear.
                ArrayList patternList = GetHatchExPatternList();
                if (patternList != null && patternList.Count > 0)
                {
                    LORDERIAHatchEx hatchEty = new LORDERIAHatchEx();
                    hatchEty.BoundaryLorderiaList = explodeList;
                    hatchEty.PatternList = patternList;
                    LORDERIAEntity intEty = hatchEty;
                    WriteEntity(ref intEty);
                }

                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityMText() : " + ex.Message);
            }
            return rv;
        }
        /// <summary>
        /// Converts a LORDERIAEntityTrace to DIG format and writes it in the fileWriter
        /// </summary>
        /// <param name="entity">LORDERIAEntity, interpreted as LORDERIAEntityTrace</param>
        /// <returns>true if successful, otherwise false</returns>
        protected override bool WriteEntityTrace(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;
            try
            {
                LORDERIATrace traceEty = (LORDERIATrace)entity;

                // Moves to the first corner, then draws the edges in the order first, second,
                // fourth, third and back to first; this order decides which corner pairs are
                // joined.
                double x1 = (traceEty.FirstCorner.X - CurrentPos.X) * scale;
                double y1 = (traceEty.FirstCorner.Y - CurrentPos.Y) * scale;

                if (x1 != 0 || y1 != 0)
                {
                    strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x1, (int)y1, 0, 0, 0, 0, 0, 1);
                    WriteDIGEntity();
                }

                // WriteDraw uses only its end point and measures from CurrentPosition rather than
                // CurrentPos; the start argument is not read, since the previous record already
                // ends there.
                WriteDraw(traceEty.FirstCorner, traceEty.SecondCorner, scale);
                WriteDraw(traceEty.SecondCorner, traceEty.FourthCorner, scale);
                WriteDraw(traceEty.FourthCorner, traceEty.ThirdCorner, scale);
                WriteDraw(traceEty.ThirdCorner, traceEty.FirstCorner, scale);
                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityMLine() : " + ex.Message);
            }
            return rv;
        }
        
        /// <summary>
        /// Converts a LORDERIAEntitySolid to DIG format and writes it in the fileWriter
        /// </summary>
        /// <param name="entity">LORDERIAEntity, interpreted as LORDERIAEntitySolid</param>
        /// <returns>true if successful, otherwise false</returns>
        protected override bool WriteEntitySolid(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;
            try
            {
                LORDERIASolid solidEty = (LORDERIASolid)entity;

                // Same outline as WriteEntityTrace: a move to the first corner and draws through
                // the second, fourth and third corners and back to the first.
                double x1 = (solidEty.FirstCorner.X - CurrentPos.X) * scale;
                double y1 = (solidEty.FirstCorner.Y - CurrentPos.Y) * scale;

                if (x1 != 0 || y1 != 0)
                {
                    strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x1, (int)y1, 0, 0, 0, 0, 0, 1);
                    WriteDIGEntity();
                }

                WriteDraw(solidEty.FirstCorner, solidEty.SecondCorner, scale);
                WriteDraw(solidEty.SecondCorner, solidEty.FourthCorner, scale);
                WriteDraw(solidEty.FourthCorner, solidEty.ThirdCorner, scale);
                WriteDraw(solidEty.ThirdCorner, solidEty.FirstCorner, scale);
                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntitySolid() : " + ex.Message);
            }
            return rv;
        }

        protected override bool WriteEntity3DFace(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;
            try
            {
                LORDERIA3DFace face3dEty = (LORDERIA3DFace)entity;

                // Unlike solids and traces, the corners here are visited first, second, third,
                // fourth and back to first.
                double x1 = (face3dEty.FirstCorner.X - CurrentPos.X) * scale;
                double y1 = (face3dEty.FirstCorner.Y - CurrentPos.Y) * scale;

                if (x1 != 0 || y1 != 0)
                {
                    strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x1, (int)y1, 0, 0, 0, 0, 0, 1);
                    WriteDIGEntity();
                }

                // Bit n of InvisibleEdgeFlag hides edge n + 1: a set bit writes a move instead of
                // a draw, so the position still reaches the next corner. For example a flag of 5
                // (binary 0101) turns the first and third edges into moves.
                if (((face3dEty.InvisibleEdgeFlag) % 2) == 1)
                {
                    WriteMove(face3dEty.FirstCorner, face3dEty.SecondCorner, scale);
                }
                else
                {
                    WriteDraw(face3dEty.FirstCorner, face3dEty.SecondCorner, scale);
                }
                if (((face3dEty.InvisibleEdgeFlag >> 1) % 2) == 1)
                {
                    WriteMove(face3dEty.SecondCorner, face3dEty.ThirdCorner, scale);
                }
                else
                {
                    WriteDraw(face3dEty.SecondCorner, face3dEty.ThirdCorner, scale);
                }
                if (((face3dEty.InvisibleEdgeFlag >> 2) % 2) == 1)
                {
                    WriteMove(face3dEty.ThirdCorner, face3dEty.FourthCorner, scale);
                }
                else
                {
                    WriteDraw(face3dEty.ThirdCorner, face3dEty.FourthCorner, scale);
                }

                if (((face3dEty.InvisibleEdgeFlag >> 3) % 2) == 1)
                {
                    WriteMove(face3dEty.FourthCorner, face3dEty.FirstCorner, scale);
                }
                else
                {
                    WriteDraw(face3dEty.FourthCorner, face3dEty.FirstCorner, scale);
                }
                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntity3DFace() : " + ex.Message);
            }
            return rv;
        }


        /// <summary>
        /// Converts a LORDERIAEntityXLine to DIG format and writes it in the fileWriter
        /// </summary>
        /// <param name="entity">LORDERIAEntity, interpreted as LORDERIAEntityXLine</param>
        /// <returns>true if successful, otherwise false</returns>
        protected override bool WriteEntityXLine(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;

            try
            {
                LORDERIAPointEx startEndPoint = null;
                LORDERIAPointEx endEndPoint = null;

                ETLXLine xLine = (ETLXLine)entity;

                // The infinite line is clipped to the header extents, which headerInfo holds only
                // after WriteHeader has run.
                double minX = headerInfo.ExtMin.X;
                double maxX = headerInfo.ExtMax.X;
                double minY = headerInfo.ExtMin.Y;
                double maxY = headerInfo.ExtMax.Y;

                double xOri = xLine.StartPoint.X;
                double yOri = xLine.StartPoint.Y;

                // A vertical line spans the extents from top to bottom when its x lies strictly
                // between minX and maxX; the product of the two differences is negative only in
                // that case.
                if (xLine.DirectionX == 0 && (minX - xOri) * (maxX - xOri) < 0)
                {
                    startEndPoint = new LORDERIAPointEx();
                    endEndPoint = new LORDERIAPointEx();

                    startEndPoint.X = xOri;
                    startEndPoint.Y = maxY;

                    endEndPoint.X = xOri;
                    endEndPoint.Y = minY;
                }
                else if (xLine.DirectionY == 0 && (minY - yOri) * (maxY - yOri) < 0)
                {
                    // A horizontal line strictly inside the y range spans the extents from maxX to
                    // minX.
                    startEndPoint = new LORDERIAPointEx();
                    endEndPoint = new LORDERIAPointEx();

                    startEndPoint.X = maxX;
                    startEndPoint.Y = yOri;

                    endEndPoint.X = minX;
                    endEndPoint.Y = yOri;
                }
                else
                {
                    // General case: the line is intersected with the four sides. At x = maxX and x
                    // = minX the y follows from the slope, and a y within [minY, maxY] (product of
                    // the differences zero or negative) is a crossing; the first crossing found
                    // fills endEndPoint and a later one fills startEndPoint.
                    yOri = xLine.DirectionY / xLine.DirectionX * (maxX - xLine.StartPoint.X) + xLine.StartPoint.Y;
                    if ((maxY - yOri) * (minY - yOri) <= 0)
                    {
                        endEndPoint = new LORDERIAPointEx();
                        endEndPoint.X = maxX;
                        endEndPoint.Y = yOri;
                    }

                    yOri = xLine.DirectionY / xLine.DirectionX * (minX - xLine.StartPoint.X) + xLine.StartPoint.Y;
                    if ((maxY - yOri) * (minY - yOri) <= 0)
                    {
                        if (endEndPoint == null)
                        {
                            endEndPoint = new LORDERIAPointEx();
                            endEndPoint.X = minX;
                            endEndPoint.Y = yOri;
                        }
                        else
                        {
                            startEndPoint = new LORDERIAPointEx();
                            startEndPoint.X = minX;
                            startEndPoint.Y = yOri;
                        }
                    }


                    // The top and bottom sides are tried next with the inverse slope; a crossing
                    // there fills only a point that is still null.
                    xOri = xLine.DirectionX / xLine.DirectionY * (maxY - xLine.StartPoint.Y) + xLine.StartPoint.X;
                    if ((maxX - xOri) * (minX - xOri) <= 0)
                    {
                        if (endEndPoint == null)
                        {
                            endEndPoint = new LORDERIAPointEx();
                            endEndPoint.X = xOri;
                            endEndPoint.Y = maxY;
                        }
                        else
                        {
                            if (startEndPoint == null)
                            {
                                startEndPoint = new LORDERIAPointEx();
                                startEndPoint.X = xOri;
                                startEndPoint.Y = maxY;
                            }
                        }
                    }

                    xOri = xLine.DirectionX / xLine.DirectionY * (minY - xLine.StartPoint.Y) + xLine.StartPoint.X;
                    if ((maxX - xOri) * (minX - xOri) <= 0 && startEndPoint == null)
                    {
                        startEndPoint = new LORDERIAPointEx();
                        startEndPoint.X = xOri;
                        startEndPoint.Y = minY;
                    }
                }

                // A segment is written only when two crossings were found. For extents
                // (0,0)-(10,10), StartPoint (5,5) and direction (1,1), x = 10 gives y = 10 and x =
                // 0 gives y = 0, so the line is drawn from (0,0) to (10,10).
                if (startEndPoint != null && endEndPoint != null)
                {
                    double x1 = (startEndPoint.X - CurrentPos.X) * scale;
                    double y1 = (startEndPoint.Y - CurrentPos.Y) * scale;

                    if (x1 != 0 || y1 != 0)
                    {
                        strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x1, (int)y1, 0, 0, 0, 0, 0, 1);
                        WriteDIGEntity();
                    }

                    WriteDraw(startEndPoint, endEndPoint, scale);
                }

                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityXLine() : " + ex.Message);
            }

            return rv;
        }

        /// <summary>
        /// Converts a LORDERIAEntityRay to DIG format and writes it in the fileWriter
        /// </summary>
        /// <param name="entity">LORDERIAEntity, interpreted as LORDERIAEntityRay</param>
        /// <returns>true if successful, otherwise false</returns>
        protected override bool WriteEntityRay(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;

            try
            {
                // Clips the ray from StartPoint to the header extents, choosing the side it leaves
                // through from the signs of its direction; the start point itself is kept as it
                // is.
                LORDERIARay ray = (LORDERIARay)entity;
                double minX = headerInfo.ExtMin.X;
                double maxX = headerInfo.ExtMax.X;
                double minY = headerInfo.ExtMin.Y;
                double maxY = headerInfo.ExtMax.Y;

                double xOri = ray.StartPoint.X;
                double yOri = ray.StartPoint.Y;

                LORDERIAPointEx endEndPoint;
                // A vertical ray inside the x range ends at the top or bottom edge by the sign of
                // DirectionY; a horizontal one likewise at the right or left edge.
                if (ray.DirectionX == 0 && (minX - xOri) * (maxX - xOri) < 0)
                {
                    endEndPoint = new LORDERIAPointEx();
                    endEndPoint.X = ray.StartPoint.X;
                    endEndPoint.Y = ray.DirectionY > 0 ? maxY : minY;
                }
                else if (ray.DirectionY == 0 && (minY - yOri) * (maxY - yOri) < 0)
                {
                    endEndPoint = new LORDERIAPointEx();
                    endEndPoint.X = ray.DirectionX > 0 ? maxX : minX;
                    endEndPoint.Y = ray.StartPoint.Y;
                }
                else if (ray.DirectionX > 0 && ray.DirectionY > 0)
                {
                    // Heading up and right, the ray leaves through the right side if the y at x =
                    // maxX is inside [minY, maxY], otherwise through the top. For extents
                    // (0,0)-(10,10), StartPoint (2,2) and direction (1,3), y at x = 10 is 26, so
                    // it ends on the top at x = 2 + 8/3, about 4.67.
                    yOri = ray.DirectionY / ray.DirectionX * (maxX - ray.StartPoint.X) + ray.StartPoint.Y;
                    if ((maxY - yOri) * (minY - yOri) <= 0)
                    {
                        endEndPoint = new LORDERIAPointEx();
                        endEndPoint.X = maxX;
                        endEndPoint.Y = yOri;
                    }
                    else
                    {
                        xOri = ray.DirectionX / ray.DirectionY * (maxY - ray.StartPoint.Y) + ray.StartPoint.X;
                        endEndPoint = new LORDERIAPointEx();
                        endEndPoint.X = xOri;
                        endEndPoint.Y = maxY;
                    }
                }
                else if (ray.DirectionX > 0 && ray.DirectionY < 0)
                {
                    // Heading down and right: the right side, otherwise the bottom.
                    yOri = ray.DirectionY / ray.DirectionX * (maxX - ray.StartPoint.X) + ray.StartPoint.Y;
                    if ((maxY - yOri) * (minY - yOri) <= 0)
                    {
                        endEndPoint = new LORDERIAPointEx();
                        endEndPoint.X = maxX;
                        endEndPoint.Y = yOri;
                    }
                    else
                    {
                        xOri = ray.DirectionX / ray.DirectionY * (minY - ray.StartPoint.Y) + ray.StartPoint.X;
                        endEndPoint = new LORDERIAPointEx();
                        endEndPoint.X = xOri;
                        endEndPoint.Y = minY;
                    }
                }
                else if (ray.DirectionX < 0 && ray.DirectionY > 0)
                {
                    // Heading up and left: the left side, otherwise the top.
                    yOri = ray.DirectionY / ray.DirectionX * (minX - ray.StartPoint.X) + ray.StartPoint.Y;
                    if ((maxY - yOri) * (minY - yOri) <= 0)
                    {
                        endEndPoint = new LORDERIAPointEx();
                        endEndPoint.X = minX;
                        endEndPoint.Y = yOri;
                    }
                    else
                    {
                        xOri = ray.DirectionX / ray.DirectionY * (maxY - ray.StartPoint.Y) + ray.StartPoint.X;
                        endEndPoint = new LORDERIAPointEx();
                        endEndPoint.X = xOri;
                        endEndPoint.Y = maxY;
                    }
                }
                else
                {
                    // The remaining case tries the left side and otherwise the bottom; besides
                    // rays heading down and left, it also receives rays with a zero direction
                    // component that the first two branches did not take.
                    yOri = ray.DirectionY / ray.DirectionX * (minX - ray.StartPoint.X) + ray.StartPoint.Y;
                    if ((maxY - yOri) * (minY - yOri) <= 0)
                    {
                        endEndPoint = new LORDERIAPointEx();
                        endEndPoint.X = minX;
                        endEndPoint.Y = yOri;
                    }
                    else
                    {
                        xOri = ray.DirectionX / ray.DirectionY * (minY - ray.StartPoint.Y) + ray.StartPoint.X;
                        endEndPoint = new LORDERIAPointEx();
                        endEndPoint.X = xOri;
                        endEndPoint.Y = minY;
                    }
                }

                // A move to the ray's start, then a draw to the clipped end point.
                double x1 = (ray.StartPoint.X - CurrentPos.X) * scale;
                double y1 = (ray.StartPoint.Y - CurrentPos.Y) * scale;

                if (x1 != 0 || y1 != 0)
                {
                    strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x1, (int)y1, 0, 0, 0, 0, 0, 1);
                    WriteDIGEntity();
                }

                WriteDraw(ray.StartPoint, endEndPoint, scale);
                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityRay() : " + ex.Message);
            }

            return rv;
        }


        protected override bool WriteEntityEllipticalArc(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;


            try
            {
                LORDERIAEllipse ellipse = (LORDERIAEllipse)(entity);
                // a is the semi-major length, the length of EndMajorPoint read as a vector from
                // the centre; b follows from RatioMinorMajor.
                double a = Math.Abs(Math.Sqrt(Math.Pow(ellipse.EndMajorPoint.X, 2) + Math.Pow(ellipse.EndMajorPoint.Y, 2)));
                double b = a * ellipse.RatioMinorMajor;
                // The major axis angle, brought into [0, 2π) by adding 2π before the remainder; a
                // major axis along (0, -1) gives 3π/2.
                double rotAngle = (2 * Math.PI + Math.Atan2(ellipse.EndMajorPoint.Y, ellipse.EndMajorPoint.X)) % (2 * Math.PI);
                double startParam = ellipse.StartParam;
                double endParam = ellipse.EndParam;

                // Point at parameter t relative to the centre: (a cos t, b sin t) turned through
                // rotAngle.
                double x = a * Math.Cos(startParam) * Math.Cos(rotAngle) - b * Math.Sin(startParam) * Math.Sin(rotAngle);
                double y = a * Math.Cos(startParam) * Math.Sin(rotAngle) + b * Math.Sin(startParam) * Math.Cos(rotAngle);
                double xEnd = a * Math.Cos(endParam) * Math.Cos(rotAngle) - b * Math.Sin(endParam) * Math.Sin(rotAngle);
                double yEnd = a * Math.Cos(endParam) * Math.Sin(rotAngle) + b * Math.Sin(endParam) * Math.Cos(rotAngle);
                // A span of 2π or more is reduced: the start parameter is brought into [0, 2π),
                // and when EndParam is the larger the result is a full turn that ends where it
                // starts.
                if (Math.Abs(ellipse.EndParam - ellipse.StartParam) >= (2 * Math.PI))
                {
                    startParam = ellipse.StartParam % (2 * Math.PI) < 0 ? (2 * Math.PI + ellipse.StartParam % (2 * Math.PI)) : ellipse.StartParam % (2 * Math.PI);
                    if (ellipse.EndParam > ellipse.StartParam)
                    {
                        xEnd = x;
                        yEnd = y;
                        endParam = startParam + ((2 * Math.PI));
                    }
                    else
                    {
                        // Otherwise the end parameter is also brought into [0, 2π).
                        endParam = ellipse.EndParam % (2 * Math.PI) < 0 ? (2 * Math.PI + ellipse.EndParam % (2 * Math.PI)) : ellipse.EndParam % (2 * Math.PI);
                    }
                }
                // An end before the start is raised by 2π so the walk below runs with increasing
                // parameter; start 5 and end 1 give an end of 1 + 2π, about 7.28.
                endParam = endParam < startParam ? (2 * Math.PI + endParam) : endParam;

                // Angle in degrees used both for the step estimate and for the jump past the
                // parameters 0 and ±180 degrees.
                double angleGap = 2.0;
                double xn;
                double yn;

                // Move to the arc's start point.
                xn = (ellipse.CenterPoint.X + x - CurrentPos.X) * scale;
                yn = (ellipse.CenterPoint.Y + y - CurrentPos.Y) * scale;

                if (xn != 0 || yn != 0)
                {
                    strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)xn, (int)yn, 0, 0, 0, 0, 0, 1);
                    WriteDIGEntity();
                }

                double gap;

                while (startParam < endParam)
                {
                    // Within 2 degrees of 0 or of ±180 degrees the parameter jumps forward by 2
                    // degrees; at those parameters the tangent angle below is ±90 degrees and its
                    // Tan has no finite value.
                    if (Math.Abs((startParam * 180 / Math.PI)) < angleGap ||
                        Math.Abs(Math.Abs(startParam * 180 / Math.PI) - 180) < angleGap)
                        startParam += angleGap * Math.PI / 180;

                    // Angle of the tangent vector (-a sin t, b cos t) of the unrotated ellipse.
                    double tanAngle = Math.Atan2((b * Math.Cos(startParam)),
                                                 (-a * Math.Sin(startParam)));
                    // The change of the tangent's slope over 2 degrees is turned into a parameter
                    // step of at least 0.01 radians. For a circle at t = 90 degrees the tangent
                    // angle is π, Tan changes by tan 2°, about 0.035, and the step is about 0.035
                    // radians, roughly 2 degrees.
                    double gradientDegree = Math.Abs(Math.Tan(tanAngle + angleGap * Math.PI / 180) - Math.Tan(tanAngle));
                    gap = Math.Max(gradientDegree * a * Math.Pow(Math.Sin(startParam), 2) / b, 0.01);

                    // The last step is cut to end exactly at endParam, which ends the loop.
                    startParam = (startParam + gap >= endParam) ? endParam : startParam + gap;

                    x = a * Math.Cos(startParam) * Math.Cos(rotAngle) - b * Math.Sin(startParam) * Math.Sin(rotAngle);
                    y = a * Math.Cos(startParam) * Math.Sin(rotAngle) + b * Math.Sin(startParam) * Math.Cos(rotAngle);

                    double x1 = (ellipse.CenterPoint.X + x - CurrentPos.X) * scale;
                    double y1 = (ellipse.CenterPoint.Y + y - CurrentPos.Y) * scale;

                    if (x1 != 0 || y1 != 0)
                    {
                        strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x1, (int)y1, 0, 0, 0, 0, 0, 0);
                        WriteDIGEntity();
                    }
                }
                // The end point computed before the walk is drawn as a last record; when the walk
                // already stopped at endParam this repeats that point.
                xn = (ellipse.CenterPoint.X + xEnd - CurrentPos.X) * scale;
                yn = (ellipse.CenterPoint.Y + yEnd - CurrentPos.Y) * scale;

                if (xn != 0 || yn != 0)
                {
                    strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)xn, (int)yn, 0, 0, 0, 0, 0, 0);
                    WriteDIGEntity();
                }
                rv = true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityEllipse() : " + ex.Message);
            }
            return rv;
        }


        /// <summary>
        /// Converts a LORDERIAEntitySpline to DIG format and writes it in the fileWriter
        /// </summary>
        /// <param name="entity">LORDERIAEntity, interpreted as LORDERIAEntitySpline</param>
        /// <returns>true if successful, otherwise false</returns>
        protected override bool WriteEntitySpline(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;

            try
            {
                LORDERIASpline splineEty = (LORDERIASpline)entity;
                // The spline is converted to cubic Bézier segments, each written by
                // WriteEntityDeg3Bezier, so each segment begins with its own move to its first
                // control point.
                ArrayList beziers = LORDERIAUtility.SplineToBeziers(splineEty);
                for (int j = 0; j < beziers.Count; j++)
                {
                    LORDERIAEntity ety = (LORDERIAEntity)beziers[j];
                    WriteEntityDeg3Bezier(ref ety, ref CurrentPos, scale);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntitySpline() : " + ex.Message);
            }
            return rv;
        }

        /// <summary>
        /// Converts a LORDERIAEntityShape to DIG format and writes it in the fileWriter
        /// </summary>
        /// <param name="entity">LORDERIAEntity, interpreted as LORDERIAEntityShape</param>
        /// <returns>true if successful, otherwise false</returns>
        protected override bool WriteEntityShape(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;

            try
            {
                LORDERIAShape shape = (LORDERIAShape)entity;


                // A shape is written as its component entities, each dispatched by type through
                // WriteEntity; no transform is applied here, so their positions must already be
                // final.
                foreach (LORDERIAEntity ety1 in shape.ShapeEntityList)
                {
                    LORDERIAEntity ety = ety1;
                    WriteEntity(ref ety);
                }

                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityShape() : " + ex.Message);
            }
            return rv;
        }

        /// <summary>
        /// Converts a LORDERIAEntityText to DIG format and writes it in the fileWriter
        /// </summary>
        /// <param name="entity">LORDERIAEntity, interpreted as LORDERIAEntityText</param>
        /// <returns>true if successful, otherwise false</returns>
        protected override bool WriteEntityText(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;
            try
            {
                LORDERIAText txtEty = (LORDERIAText)entity;
                LORDERIAStyle style = null;
                ArrayList textList = new ArrayList();
                /*
                 * Text 의 속성(화일 경로)을 구하기 
                 */
                string styleName = txtEty.TextStyle.ToLower();

                // The text style is looked up by name ignoring case, and the first match is used.
                ArrayList al = docAccessInterface.GetObjectList(EN_ListType.STYLE);
                foreach (LORDERIAStyle styleTemp in al)
                {
                    if (styleTemp.StyleName.ToLower() == styleName)
                    {
                        style = styleTemp;
                        break;
                    }
                }

                double height = txtEty.TextHeight;
                double width = txtEty.XWidthFac;
                LORDERIAPointEx pos = new LORDERIAPointEx();
                // A found style overrides the entity's width factor; without one the text falls
                // back to txt.shx with the entity's XWidthFac.
                if (style != null)
                {
                    width = style.WidthFactor;
                }
                else
                {
                    style = new LORDERIAStyle();
                    style.PrimaryFontName = "txt.shx";
                }
                // IndexOf > 0 requires .ttf after at least one character, so a name beginning with
                // .ttf is handled as SHX.
                if (style.PrimaryFontName.ToLower().IndexOf(".ttf") > 0)
                {
                    // TrueType fonts are read from the Fonts folder under the windir environment
                    // variable, and the face name and style come from that file.
                    string path = Environment.GetEnvironmentVariable("windir");
                    path = path + "\\Fonts\\" + style.PrimaryFontName;
                    string ffName = TTFUtil.CreateFontFaceNameFromTtfFile(path);
                    FontStyle fStyle = TTFUtil.CreateFontStyleFromTtfFile(path);
                    TTFText ttftext = new TTFText(ffName, fStyle, txtEty.TextString, height);
                    ArrayList upperCaseEty = ttftext.GetOutlines();
                    if (upperCaseEty != null)
                    {
                        foreach (LORDERIAPolyDraw ety in upperCaseEty)
                        {
                            LORDERIAEntity intEty = ety;
                            // Rotation is applied while the outline still sits at the origin,
                            // before the move to FirstAllignPt.
                            intEty.SetNewAngle(txtEty.RotAngle);
                            pos.X = txtEty.FirstAllignPt.X;
                            pos.Y = txtEty.FirstAllignPt.Y;
                            intEty.SetNewPos(new LORDERIAPointEx(), pos);
                            // Written directly as a PolyDraw instead of being dispatched through
                            // WriteEntity.
                            WriteEntityPolyDraw(ref intEty, ref CurrentPos, scale);
                        }
                    }
                }
                else
                {
                    // SHX fonts come from a Fonts folder under the application start-up path; .shx
                    // is appended when the name as given is not found.
                    string path = Application.StartupPath + "\\Fonts\\" + style.PrimaryFontName;
                    if (!File.Exists(path))
                    {
                        path = path + ".shx";

                        if (!File.Exists(path))
                        {
                            // Without a font file the text is skipped and the method still reports
                            // success.
                            return true;
                        }

                    }

                    //
                    // Shape File 로드
                    //
                    Shx2FNTConverter conv = new Shx2FNTConverter();
                    conv.ReadSHXFile(path);
                    ArrayList shapeList = new ArrayList();
                    double xMax;
                    double yMax;
                    // Shapes are laid out from x = 0 with the text height and width factor, then
                    // each is rotated and moved to FirstAllignPt like the TrueType outlines.
                    ExplodeSHXString(txtEty.TextString, conv, height, width, ref shapeList, out xMax, out yMax);
                    if (shapeList != null)
                    {
                        foreach (LORDERIAShape shape in shapeList)
                        {
                            LORDERIAEntity intEty = shape;
                            shape.SetNewAngle(txtEty.RotAngle);
                            pos.X = txtEty.FirstAllignPt.X;
                            pos.Y = txtEty.FirstAllignPt.Y;
                            shape.SetNewPos(new LORDERIAPointEx(), pos);
                            WriteEntityShape(ref intEty, ref CurrentPos, scale);
                        }
                    }
                }

                rv = true;
            }


            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityText() : " + ex.Message);
            }
            return rv;
        }


        #region Curve entities

        /// <summary>
        /// Converts a LORDERIADeg3Bezier to DIG format and writes it in the fileWriter
        /// </summary>
        /// <param name="entity">LORDERIAEntity, interpreted as LORDERIADeg3Bezier</param>
        /// <returns>true if successful, otherwise false</returns>
        protected override bool WriteEntityDeg3Bezier(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            // Writes a cubic Bézier as a move to P0 followed by draws. With P0 = P1 and P2 = P3
            // the curve is a straight segment and one draw to P3 is enough.
            LORDERIAPointEx[] cPoints = ((LORDERIADeg3Bezier)entity).ControlPoints;
            // Parameter step for sampling; 0.05 gives about 20 straight pieces per curve.
            double threshold = 0.05;
            double x1 = (cPoints[0].X - CurrentPos.X) * scale;
            double y1 = (cPoints[0].Y - CurrentPos.Y) * scale;

            if (x1 != 0 || y1 != 0)
            {
                strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x1, (int)y1, 0, 0, 0, 0, 0, 1);
                WriteDIGEntity();
            }

            if ((cPoints[0].X == cPoints[1].X) && (cPoints[0].Y == cPoints[1].Y) &&
                (cPoints[2].X == cPoints[3].X) && (cPoints[2].Y == cPoints[3].Y))
            {
                double x = (cPoints[3].X - CurrentPos.X) * scale;
                double y = (cPoints[3].Y - CurrentPos.Y) * scale;
                if (x != 0 || y != 0)
                {
                    strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x, (int)y, 0, 0, 0, 0, 0, 0);
                    WriteDIGEntity();
                }
            }
            else
            {
                LORDERIAPointEx tempPoint = new LORDERIAPointEx();
                // i accumulates 0.05 in floating point, so the last sample can fall just short of
                // 1.0 or past it; the end point P3 is therefore drawn explicitly after the loop.
                for (double i = 0; i <= 1.0; i += threshold)
                {
                    // BezierCurveFunc evaluates the degree-3 curve at parameter i; the first
                    // sample equals P0.
                    tempPoint = LORDERIAUtility.BezierCurveFunc(cPoints, i, 3);

                    double x = (tempPoint.X - CurrentPos.X) * scale;
                    double y = (tempPoint.Y - CurrentPos.Y) * scale;

                    if (x != 0 || y != 0)
                    {
                        strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x, (int)y, 0, 0, 0, 0, 0, 0);
                        WriteDIGEntity();
                    }
                }

                double x1c = (cPoints[3].X - CurrentPos.X) * scale;
                double y1c = (cPoints[3].Y - CurrentPos.Y) * scale;

                if (x1c != 0 || y1c != 0)
                {
                    strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x1c, (int)y1c, 0, 0, 0, 0, 0, 0);
                    WriteDIGEntity();
                }

            }
            // This method has no try block, so an exception here passes to its caller.
            return true;
        }
        
        /// <summary>
        /// Walks PointList with k, each case advancing k by the points it consumes: POINT starts a
        /// contour, LINETO draws a line, and a run of off-curve spline points ending in an on-curve
        /// point becomes Bézier segments. livePoint remembers the start of the current contour so
        /// it can be closed.
        /// </summary>
        protected override bool WriteEntityPolyDraw(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;

            try
            {
                LORDERIAPolyDraw polyEty = (LORDERIAPolyDraw)entity;


                if (polyEty.PointList.Count != 0)
                {
                    ArrayList lineCache = new ArrayList();
                    LORDERIAPointEx livePoint = new LORDERIAPointEx();

                    int k = 0;
                    while (k < polyEty.PointList.Count)
                    {
                        switch (((LORDERIAPointEx)polyEty.PointList[k]).PointType)
                        {
                            case EN_PointType.POINT:
                                // Before a new contour starts, the previous one is closed by a
                                // line back to its start point.
                                if (k != 0)
                                {
                                    // The line starts exactly at CurrentPos, so WriteEntityLine's
                                    // move works out to (0, 0) and is skipped; only the draw to
                                    // livePoint is written. ExtractPolyDrawLines relies on the
                                    // same effect.
                                    LORDERIAEntity lineEty = new LORDERIALine();
                                    ((LORDERIALine)lineEty).StartPoint.X = CurrentPos.X;
                                    ((LORDERIALine)lineEty).StartPoint.Y = CurrentPos.Y;
                                    ((LORDERIALine)lineEty).EndPoint.X = livePoint.X;
                                    ((LORDERIALine)lineEty).EndPoint.Y = livePoint.Y;
                                    WriteEntityLine(ref lineEty, ref CurrentPos, scale);
                                }

                                // Move record to the contour's first point.
                                double x1n1 = (((LORDERIAPointEx)polyEty.PointList[k]).X - CurrentPos.X) * scale;
                                double y1n1 = (((LORDERIAPointEx)polyEty.PointList[k]).Y - CurrentPos.Y) * scale;

                                if (x1n1 != 0 || y1n1 != 0)
                                {
                                    strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x1n1, (int)y1n1, 0, 0, 0, 0, 0, 1);
                                    WriteDIGEntity();
                                }

                                livePoint.X = ((LORDERIAPointEx)polyEty.PointList[k]).X;
                                livePoint.Y = ((LORDERIAPointEx)polyEty.PointList[k]).Y;
                                k += 1;
                                break;

                            case EN_PointType.LINETO:
                                ExtractPolyDrawLines(polyEty, ref k, ref CurrentPos, scale);
                                break;


                            case EN_PointType.OFFCURVE_QSPLINETO:
                                ExtractPolyDrawBezier(polyEty, ref k, ref CurrentPos, scale);
                                break;


                            // Any other point type is stepped over one point at a time.
                            default:
                                k += 1;
                                break;
                        }
                    }

                    // Closes the last contour; with an empty PointList this block is not reached
                    // and nothing is written.
                    LORDERIAEntity line1 = new LORDERIALine();
                    ((LORDERIALine)line1).StartPoint.X = CurrentPos.X;
                    ((LORDERIALine)line1).StartPoint.Y = CurrentPos.Y;
                    ((LORDERIALine)line1).EndPoint.X = livePoint.X;
                    ((LORDERIALine)line1).EndPoint.Y = livePoint.Y;
                    WriteEntityLine(ref line1, ref CurrentPos, scale);
                }

                // Explode is called on the entity after writing; its return value is not used
                // here.
                polyEty.Explode();

                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityPolyDraw() : " + ex.Message);
            }

            return rv;
        }

        protected override bool WriteEntityHatch(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;

            try
            {
                LORDERIAHatch hatch = (LORDERIAHatch)entity;
                // Explode yields the boundary entities, used as the fill boundaries and, when
                // there are no pattern lines, as the output itself.
                ArrayList boundList = hatch.Explode();
                HatchPatternList pList = new HatchPatternList();

                // Each pattern line is copied into a HatchPatternLine for the Hatch filler.
                if (hatch.PatternLines.Length != 0)
                {
                    for (int i = 0; i < hatch.PatternLines.Length; i++)
                    {
                        HatchPatternLine line = new HatchPatternLine();
                        line.Angle = hatch.PatternLines[i].Angle;
                        line.BaseX = hatch.PatternLines[i].BaseX;
                        line.BaseY = hatch.PatternLines[i].BaseY;
                        line.OffsetX = hatch.PatternLines[i].OffsetX;
                        line.OffsetY = hatch.PatternLines[i].OffsetY;
                        line.SafetyMargin = hatch.PatternLines[i].SafetyMargin;
                        line.SafetyMargin = Math.Abs(hatch.PatternLines[i].SafetyMargin);
                        // The sign of SafetyMargin chooses the border-gap direction while its
                        // magnitude is stored: positive gives OUTWARD, zero or negative INWARD, so
                        // -0.5 becomes margin 0.5 INWARD.
                        if (hatch.PatternLines[i].SafetyMargin > 0)
                            {line.BorderGapDirection = EN_BorderGapDirection.OUTWARD;}
                        else
                            {line.BorderGapDirection = EN_BorderGapDirection.INWARD;}
                        line.Dashes = hatch.PatternLines[i].Dashes;
                        line.NoOfDashes = hatch.PatternLines[i].NoOfDashes;
                        pList.PatternList.Add(line);
                    }

                    Hatch intEty = new Hatch(boundList, pList);
                    // FillAll returns the fill strokes as entities, each written by type through
                    // WriteEntity; the boundaries themselves are not written in this branch.
                    ArrayList lines = intEty.FillAll();

                    for (int i = 0; i < lines.Count; i++)
                    {
                        LORDERIAEntity line = (LORDERIAEntity)lines[i];
                        WriteEntity(ref line);
                    }
                }
                else
                {
                    // Without pattern lines only the boundary entities are written.
                    LORDERIAEntity ety = null;
                    foreach (LORDERIAEntity ety1 in boundList)
                    {
                        ety = ety1;
                        WriteEntity(ref ety);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityHatch() : " + ex.Message + ex.StackTrace);
            }

            return rv;
        }


        protected override bool WriteEntityHatchEx(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;
            try
            {
                LORDERIAHatchEx hatch = (LORDERIAHatchEx)entity;

                // LORDERIAHatchExUtil keeps the boundaries and patterns between calls: they are
                // added here, DoHatch computes the fill, and ClearAll empties it again so the next
                // hatch starts with nothing added.
                for (int i = 0; i < hatch.BoundaryLorderiaList.Count; i++)
                    LORDERIAHatchExUtil.AddLORDERIAElement((LORDERIAEntity)hatch.BoundaryLorderiaList[i]);
                for (int i = 0; i < hatch.PatternList.Count; i++)
                    LORDERIAHatchExUtil.AddHatchPattern((LORDERIAHatchExPattern)hatch.PatternList[i]);

                int fillDataNo = 0;
                // DoHatch, called with 1000 as its second argument, returns a pointer to
                // fillDataNo ints; they are copied into managed memory and the native block is
                // released with DeleteHatchData before any is used.
                IntPtr resultPointer = LORDERIAHatchExUtil.DoHatch(ref fillDataNo, 1000);
                int[] resultArray = new int[fillDataNo];
                Marshal.Copy(resultPointer, resultArray, 0, fillDataNo);

                LORDERIAHatchExUtil.DeleteHatchData(resultPointer);
                LORDERIAHatchExUtil.ClearAll();

                // Only a non-empty result counts as success.
                if (resultArray.Length != 0)
                {
                    rv = true;
                    int i = 0;
                    LORDERIAPointEx startPoint = new LORDERIAPointEx(0, 0);
                    // The result is read in triples (code, dx, dy), and i + 2 < Length makes sure
                    // a whole triple is present; dx and dy are divided by 1000.0 and added to a
                    // running point that starts at (0, 0).
                    while (i + 2 < resultArray.Length)
                    {
                        // Code '(' moves and ')' draws, and any other code skips its triple. For
                        // example ('(', 5000, 2000) then (')', 3000, 0) moves to (5, 2) and draws
                        // to (8, 2).
                        if (resultArray[i] == '(')
                        {
                            double x = resultArray[i + 1] / 1000.0;
                            double y = resultArray[i + 2] / 1000.0;

                            startPoint.X += x;
                            startPoint.Y += y;

                            double xn = (startPoint.X - CurrentPos.X) * scale;
                            double yn = (startPoint.Y - CurrentPos.Y) * scale;

                            if (xn != 0 || yn != 0)
                            {
                                strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)xn, (int)yn, 0, 0, 0, 0, 0, 1);
                                WriteDIGEntity();
                            }
                        }
                        else if (resultArray[i] == ')')
                        {
                            double x = resultArray[i + 1] / 1000.0;
                            double y = resultArray[i + 2] / 1000.0;

                            startPoint.X += x;
                            startPoint.Y += y;

                            double xn = (startPoint.X - CurrentPos.X) * scale;
                            double yn = (startPoint.Y - CurrentPos.Y) * scale;

                            if (xn != 0 || yn != 0)
                            {
                                strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)xn, (int)yn, 0, 0, 0, 0, 0, 0);
                                WriteDIGEntity();
                            }
                        }
                        i += 3;
                    }
                }
            }
            catch (System.Exception)
            {
                // Failures are not logged here; the method just reports false.
                rv = false;
            }
            return rv;
        }
        #endregion

        protected override bool WriteEntityComment(ref LORDERIAEntity entity, ref LORDERIAPointEx CurrentPos, double scale)
        {
            bool rv = false;

            try
            {
                // Comment; 
                LORDERIAComment comEty = (LORDERIAComment)entity;

                // The comment text is split at line feeds, form feeds and carriage returns and
                // each part checked for being empty, but no DIG record is produced; the method
                // returns true unless an exception occurs.
                char[] BlankSeparator = { '\n', '\f', '\r' };

                bool dataFlag;

                string lineStr;

                string[] parts = comEty.Comment.Split(BlankSeparator);

                for (int i = 0; i < parts.Length; i++)
                {
                    lineStr = parts[i];
                    dataFlag = lineStr != "";
                }

                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DIGWriter.WriteEntityComment() : " + ex.Message);
            }
            return rv;
        }

        /// <summary>
        /// Places one shape per character side by side from x = 0, appending them to shpList, and
        /// returns the total width in xmax and the tallest shape height in ymax. For "AB" with
        /// bound widths 2 and 3, A sits at x = 0, B at x = 2 and xmax is 5; empty text leaves both
        /// at 0 and the list unchanged.
        /// </summary>
        public bool ExplodeSHXString(string text, Shx2FNTConverter conv, double height, double width,
                                                                         ref ArrayList shpList,
                                                                         out double xmax, out double ymax)
        {
            xmax = 0;
            ymax = 0;
            for (int j = 0; j < text.Length; j++)
            {
                LORDERIAShape shape = conv.GetShape(text[j], height, width);
                LORDERIAPointEx tempPoint = new LORDERIAPointEx();
                tempPoint.X = xmax;
                // Moving from the origin to (xmax, 0) places the shape right after the previous
                // one, since xmax is the running width.
                shape.SetNewPos(new LORDERIAPointEx(), tempPoint);

                shpList.Add(shape);
                xmax += shape.BoundWidth;
                if (shape.BoundHeight > ymax)
                {
                    ymax = shape.BoundHeight;
                }
            }
            // Returns true whenever the loop completes.
            return true;
        }

        /// <summary>
        /// Reads GDI glyph outlines for each character of text in fnt and builds one
        /// LORDERIAPolyDraw per character, added to polyList, with the point types POINT, LINETO,
        /// OFFCURVE_QSPLINETO and ONCURVE_QSPLINETO that WriteEntityPolyDraw reads. Coordinates are
        /// scaled by fitHeight and characters are placed side by side by their cell advance;
        /// upperRightConer returns the total advance and the tallest black box, while startOffset
        /// and originY describe the first character.
        /// </summary>
        public bool ExplodeTtfString(string text, Font fnt, double height, double width, ref ArrayList polyList, out LORDERIAPointEx upperRightConer,
                                                                       out double startOffset, out double originY)
        {
            bool rv = false;

            double top = 0;
            double bottom = 0;
            double left = 0;
            double right = 0;
            startOffset = 0;

            GLYPHMETRICS gm;
            gm = new GLYPHMETRICS();

            // An identity transform: 1 on the diagonal and 0 elsewhere, each as a FIXED with
            // integer part value and fraction fract.
            MAT2 mt2;
            mt2 = new MAT2();
            FIXED a;
            a.fract = 0;
            a.value = 1;
            FIXED b;
            b.fract = 0;
            b.value = 0;
            mt2.eM11 = a;
            mt2.eM22 = a;
            mt2.eM12 = b;
            mt2.eM21 = b;

            upperRightConer = new LORDERIAPointEx();
            double offsetWidth = 0;
            originY = 0;

            // GDI returns outlines and ABC widths only through a device context with the font
            // selected; both are released in the finally block.
            IntPtr dc = CreateDC("DISPLAY", null, null, IntPtr.Zero);
            IntPtr font = fnt.ToHfont();
            IntPtr oldFont = SelectObject(dc, font);

            TEXTMETRIC tm;
            tm = new TEXTMETRIC();

            int gmSize = GetTextMetrics(dc, ref tm);

            IntPtr buffer = IntPtr.Zero;
            try
            {
                // The outline of character code 0x4D is requested only for its metrics: fitHeight
                // scales font units so that this glyph's black box is height tall. With a black
                // box of 1400 units and height 7, fitHeight is 0.005.
                GetGlyphOutline(dc, 0x4D, TTFUtil.GGO_NATIVE, out gm, 0, buffer, ref mt2);
                double fitHeight = height / gm.gmBlackBoxY;
                top = (top - 65536) * fitHeight;
                right = right * fitHeight;
                left = left * fitHeight;
                bottom *= (bottom - 65536) * fitHeight;

                ABC abc;
                abc = new ABC();

                for (int i = 0; i < text.Length; i++)
                {
                    LORDERIAEntity ety = new LORDERIAPolyDraw();
                    ArrayList pointList = new ArrayList();
                    int nChar = text[i];
                    buffer = IntPtr.Zero;
                    // The first call with a zero-size buffer returns the outline size in bytes;
                    // the buffer is then allocated and the second call fills it.
                    gmSize = (int)GetGlyphOutline(dc, (uint)nChar, TTFUtil.GGO_NATIVE, out gm, 0, buffer, ref mt2);
                    buffer = Marshal.AllocHGlobal(gmSize);
                    gmSize = (int)GetGlyphOutline(dc, (uint)nChar, TTFUtil.GGO_NATIVE, out gm, (uint)gmSize, buffer, ref mt2);

                    // Record sizes for stepping through the outline buffer: a contour header, a
                    // curve header and a point.
                    int headerSize = Marshal.SizeOf(typeof(TTPOLYGONHEADER));
                    int curveSize = Marshal.SizeOf(typeof(TTPOLYCURVEHEADER));
                    int pointSize = Marshal.SizeOf(typeof(POINTFX));

                    // After a space the next character is shifted by the space's A width; abc
                    // still holds the space's widths because GetCharABCWidths for the current
                    // character is called just below.
                    if (i > 0 && text[i - 1] == ' ')
                    {
                        offsetWidth += abc.abcA * fitHeight;
                    }
                    GetCharABCWidths(dc, nChar, nChar, ref abc);
                    // The first character's A width and glyph origin y are returned so the caller
                    // can align the text.
                    if (i == 0)
                    {
                        startOffset = abc.abcA * fitHeight;
                        originY = gm.gmptGlyphOrigin.y * fitHeight;
                    }
                    upperRightConer.X += gm.gmCellIncX * fitHeight;
                    upperRightConer.Y = (upperRightConer.Y < (gm.gmBlackBoxY * fitHeight)) ? (gm.gmBlackBoxY * fitHeight) : upperRightConer.Y;
                    int j = 0;
                    // The buffer is a sequence of contours: each TTPOLYGONHEADER gives its byte
                    // size cb and start point, followed by curve records up to cb bytes from that
                    // header.
                    while (j < gmSize)
                    {
                        TTPOLYGONHEADER ph;
                        ph = (TTPOLYGONHEADER)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + j), typeof(TTPOLYGONHEADER));
                        // Only the integer part of each FIXED coordinate is used; the fraction is
                        // dropped before scaling.
                        double firstX = ph.pfxStart.x.value;
                        double firstY = ph.pfxStart.y.value;
                        // The contour's start point is marked POINT, so WriteEntityPolyDraw begins
                        // a new contour there, and it is shifted right by the width of the
                        // characters already placed.
                        pointList.Add(new LORDERIAPointEx { X = offsetWidth + firstX * fitHeight, Y = firstY * fitHeight, PointType = EN_PointType.POINT });
                        int headerEnd = j + ph.cb;
                        j += headerSize;
                        while (j < headerEnd)
                        {
                            TTPOLYCURVEHEADER ch;
                            ch = (TTPOLYCURVEHEADER)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + j), typeof(TTPOLYCURVEHEADER));
                            j += curveSize;

                            switch (ch.wType)
                            {
                                // Line records add cpfx points marked LINETO.
                                case (short)GLYPH_CURVETYPES.TT_PRIM_LINE:
                                    for (int rc = 0; rc < ch.cpfx; rc++)
                                    {
                                        pointList.Add(new LORDERIAPointEx
                                        {
                                            X = offsetWidth + ((POINTFX)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + j),
                                                typeof(POINTFX))).x.value * fitHeight,
                                            Y = ((POINTFX)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + j),
                                                typeof(POINTFX))).y.value * fitHeight,
                                            PointType = EN_PointType.LINETO
                                        });
                                        j += pointSize;
                                    }
                                    break;

                                // Spline records add cpfx control points marked off-curve, then
                                // the last one is re-marked on-curve, which is how
                                // ExtractPolyDrawBezier finds where the run ends.
                                case (short)GLYPH_CURVETYPES.TT_PRIM_QSPLINE:
                                    for (int rc = 0; rc < ch.cpfx; rc++)
                                    {
                                        pointList.Add(new LORDERIAPointEx
                                        {
                                            X = offsetWidth + ((POINTFX)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + j),
                                                typeof(POINTFX))).x.value * fitHeight,
                                            Y = ((POINTFX)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + j),
                                                typeof(POINTFX))).y.value * fitHeight,
                                            PointType = EN_PointType.OFFCURVE_QSPLINETO
                                        });
                                        j += pointSize;
                                    }
                                    ((LORDERIAPointEx)pointList[pointList.Count - 1]).PointType = EN_PointType.ONCURVE_QSPLINETO;
                                    break;
                                default:
                                    Console.WriteLine(" CMDWriter.WriteEntityText(): curveType = " + ch.wType);
                                    break;
                            }
                        }
                    }
                    ((LORDERIAPolyDraw)ety).PointList = pointList;

                    polyList.Add(ety);

                    // Advances by the glyph's cell width for the next character.
                    offsetWidth += gm.gmCellIncX * fitHeight;

                    // The buffer is freed and cleared each time, so the FreeHGlobal in finally
                    // only releases a buffer left by an exception; FreeHGlobal does nothing for
                    // IntPtr.Zero.
                    Marshal.FreeHGlobal(buffer);
                    buffer = IntPtr.Zero;
                }

                rv = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMDWriter.WriteTtfString() : " + ex.Message);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);

                // Give it back the original font to this DC
                SelectObject(dc, oldFont);

                // The font that was selected before is put back before the DC is deleted, and the
                // HFONT from ToHfont is then released with DeleteObject.
                DeleteDC(dc);
                DeleteObject(font);

            }

            return rv;
        }

        /// <summary>
        /// Reads a 16-bit value from the TrueType file's head table and casts it to FontStyle; any
        /// read error gives Regular.
        /// </summary>
        public static FontStyle CreateFontStyleFromTtfFile(string ttfPath)
        {
            FontStyle fStyle;
            try
            {
                FileStream fstream = new FileStream(ttfPath, FileMode.Open, FileAccess.Read);
                // The table count is the big-endian 16-bit number at offset 4; table records start
                // at offset 12 and are 16 bytes each.
                fstream.Position = 4;
                int b1 = fstream.ReadByte();
                int b2 = fstream.ReadByte();
                int tCountLonger = (b1 * 256) + b2;

                fstream.Position = 12;

                string tag;
                // Each record starts with a 4-byte tag; after reading a tag other than head,
                // skipping 12 bytes (checksum, offset, length) reaches the next tag.
                while (tCountLonger > 0)
                {
                    tag = "";
                    for (int i = 0; i < 4; i++)
                    {
                        tag = tag + Convert.ToChar(fstream.ReadByte());
                    }
                    if (tag == "head")
                    {
                        break;
                    }
                    fstream.Seek(12, SeekOrigin.Current);
                    tCountLonger--;
                }

                // Past the 4-byte checksum, the next four big-endian bytes are the head table's
                // offset from the start of the file.
                fstream.Seek(4, SeekOrigin.Current);
                b1 = fstream.ReadByte();
                b2 = fstream.ReadByte();
                int b3 = fstream.ReadByte();
                int b4 = fstream.ReadByte();
                // Seeks to offset + 36 and skips 8 more bytes, reaching offset + 44 where the
                // 16-bit value is read. For a table offset of 300 the seek lands at 336 and the
                // value is read at 344.
                fstream.Seek((b1 * 256 * 256 * 256) + (b2 * 256 * 256) + (b3 * 256) + (b4 + 36), SeekOrigin.Begin);

                fstream.ReadByte();
                fstream.ReadByte();
                fstream.ReadByte();
                fstream.ReadByte();
                fstream.ReadByte();
                fstream.ReadByte();
                fstream.ReadByte();
                fstream.ReadByte();
                b1 = fstream.ReadByte();
                b2 = fstream.ReadByte();
                // The big-endian value is cast straight to FontStyle, so its bit 0 maps to Bold
                // and bit 1 to Italic.
                FontStyle fontStyle = (FontStyle)((b1 * 256) + b2);

                fstream.Close();
                fStyle = fontStyle;
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMDWriter.CreateFontStyleFromTtfFile() : " + ex.Message);
                fStyle = FontStyle.Regular;
            }
            return fStyle;
        }

        /// <summary>
        /// Loads the file into a PrivateFontCollection and creates a font of its first family with
        /// the style read from the file; errors give null.
        /// </summary>
        public static Font CreateFontFromTtfFile(string ttfPath)
        {
            Font font;
            try
            {
                FontStyle fontStyle = CreateFontStyleFromTtfFile(ttfPath);

                System.Drawing.Text.PrivateFontCollection privateFont = new System.Drawing.Text.PrivateFontCollection();
                privateFont.AddFontFile(ttfPath);
                FontFamily iFontFamily = privateFont.Families[0];
                // The size is the family's em height in design units for that style, so the font
                // is created at that many points.
                font = new Font(iFontFamily, iFontFamily.GetEmHeight(fontStyle), fontStyle);
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMDWriter.CreateFontFromTtfFile() : " + ex.Message);
                font = null;
            }
            return font;
        }

        /// <summary>
        /// Same as the overload above, with the caller's style instead of the one read from the
        /// file.
        /// </summary>
        public static Font CreateFontFromTtfFile(string ttfPath, FontStyle fntStyle)
        {
            Font font;
            try
            {
                System.Drawing.Text.PrivateFontCollection privateFont = new System.Drawing.Text.PrivateFontCollection();
                privateFont.AddFontFile(ttfPath);
                FontFamily iFontFamily = privateFont.Families[0];
                font = new Font(iFontFamily, iFontFamily.GetEmHeight(fntStyle), fntStyle);
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMDWriter.CreateFontFromTtfFile() : " + ex.Message);
                font = null;
            }
            return font;
        }

        private ArrayList GetHatchExPatternList()
        {
            // Computed only while patList is null; a null result from HatchUtil is stored as an
            // empty list, so the lookup is not repeated and callers get a non-null list.
            if (patList == null)
            {
                // The patterns depend on the width and height of the drawing extents and on the
                // drawing units.
                double xLength = docAccessInterface.GetHeader().ExtMax.X - docAccessInterface.GetHeader().ExtMin.X;
                double YLength = docAccessInterface.GetHeader().ExtMax.Y - docAccessInterface.GetHeader().ExtMin.Y;
                patList = HatchUtil.GetHatchEXPatternList(xLength, YLength, docAccessInterface.GetHeader().Units);
                if (patList == null)
                {
                    patList = new ArrayList();
                }
            }
            return patList;
        }

        /// <summary>
        /// Reads the header of the document and sets the scale factor and the current position
        /// </summary>
        /// <returns>true if successful, otherwise false</returns>
        public virtual bool WriteHeader()
        {
            bool rv = false;

            // Stores the header for later use by XLine and Ray, takes its scale factor and puts
            // CurrentPosition at the lower-left extent, which WriteMove and WriteDraw measure
            // from. The return value stays false, and BeforeWriteEntityList does not read it.
            headerInfo = docAccessInterface.GetHeader();
            if (headerInfo != null)
            {
                LORDERIAHeader header = headerInfo;
                ScaleFactor = headerInfo.ScaleFactor;

                CurrentPosition.X = header.ExtMin.X;
                CurrentPosition.Y = header.ExtMin.Y;
            }
            return rv;
        }

        /// <summary>
        /// Writes a move record to EndPos relative to CurrentPosition; StartPos is not read, and
        /// nothing is written when EndPos lands exactly on CurrentPosition.
        /// </summary>
        private void WriteMove(LORDERIAPointEx StartPos, LORDERIAPointEx EndPos, double scale)
        {
            double x1 = (EndPos.X - CurrentPosition.X) * scale;
            double y1 = (EndPos.Y - CurrentPosition.Y) * scale;

            if (x1 != 0 || y1 != 0)
            {
                strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x1, (int)y1, 0, 0, 0, 0, 0, 1);
                WriteDIGEntity();
            }
        }

        /// <summary>
        /// Draw counterpart of WriteMove: a record with last argument 0 to EndPos, relative to
        /// CurrentPosition.
        /// </summary>
        private void WriteDraw(LORDERIAPointEx StartPos, LORDERIAPointEx EndPos, double scale)
        {
            double x2 = (EndPos.X - CurrentPosition.X) * scale;
            double y2 = (EndPos.Y - CurrentPosition.Y) * scale;

            if (x2 != 0 || y2 != 0)
            {
                strucDIG.SetParams((byte)DIGType.DIG_LINE, (int)x2, (int)y2, 0, 0, 0, 0, 0, 0);
                WriteDIGEntity();
            }
        }

        /// <summary>
        /// Computes the degree + 1 B-spline basis values that are nonzero at parameter u in knot
        /// span k with the triangular recurrence, then combines the control points with those
        /// values and their weights W. It needs knots[k] &lt;= u &lt; knots[k + 1], k &gt;= degree,
        /// and knots up to index k + degree.
        /// </summary>
        private double[] SplineFunc(LORDERIAPointEx[] controlPoints, double[] knots, double u, int degree, int k)
        {
            ArrayList temp = new ArrayList();
            ArrayList d = new ArrayList();
            double[] point = new double[2];
            double sum = 0;

            d.Add(1.0);

            // 3. 구해진 d_i_r에 기저함수를 적용하여 보간해서 곡선위의 z좌표를 구한다. 

            for (int r = 1; r <= degree; r++)
            {
                temp.Clear();
                // Round r builds r + 1 values from the r values of round r - 1; the first and last
                // values each have only one neighbour. For degree 1 with knots[k] = 0, knots[k +
                // 1] = 1 and u = 0.25 this gives 0.75 and 0.25.
                temp.Add((knots[k + 1] - u) / (knots[k + 1] - knots[k - r + 1]) * (double)d[0]);
                for (int i = 1; i < r; i++)
                    temp.Add((u - knots[k - r + i]) / (knots[k + i] - knots[k - r + i]) * (double)d[i - 1] +
                             (knots[k + i + 1] - u) / (knots[k + i + 1] - knots[k - r + i + 1]) * (double)d[i]);
                temp.Add((u - knots[k]) / (knots[k + r] - knots[k]) * (double)d[r - 1]);

                d.Clear();
                d = (ArrayList)temp.Clone();
            }

            // Each control point from k - degree to k is scaled by its basis value and its weight
            // W; the returned pair is this weighted sum.
            for (int i = 0; i < degree + 1; i++)
            {
                point[0] += ((double)temp[i] * controlPoints[k - degree + i].X * controlPoints[k - degree + i].W);
                point[1] += ((double)temp[i] * controlPoints[k - degree + i].Y * controlPoints[k - degree + i].W);
                sum += ((double)temp[i] * controlPoints[k - degree + i].W);
            }

            return point;
        }

        /// <summary>
        /// Collects the entities of the block referenced by an insert, including nested inserts,
        /// with the insert's scale, rotation and position applied.
        /// </summary>
        /// <param name="entity"></param>
        private void ExtractInsertEntities(ref ArrayList insArray, ref LORDERIAInsert entity)
        {
            // An exception stops the collection and is logged; entries gathered before it stay in
            // insArray.
            try
            {
                if (entity != null)
                {
                    LORDERIABlock block = entity.BlockEty;

                    if (block != null)
                    {
                        //
                        //  Entity 리스트를 가져온다. 
                        //
                        foreach (LORDERIAEntity ety1 in block.EntityList)
                        {
                            // Block entities are cloned so the transform below changes only the
                            // copies, not the block definition that other inserts also reference.
                            LORDERIAEntity ety = (LORDERIAEntity)ety1.Clone();
                            //
                            // 위치 변환 등 내부에서 걸려 있는 Insert 개체를 위해 
                            // m_entityList 가 아닌 EntityList 를 사용한다. 
                            //
                            if (ety.EntityType == EN_EntityType.INSERT)
                            {
                                LORDERIAInsert insEty = (LORDERIAInsert)ety;

                                // The entries added by the nested call lie between prevSize and
                                // curSize; exactly those get this insert's transform on top of the
                                // nested one.
                                int prevSize = insArray.Count;

                                ExtractInsertEntities(ref insArray, ref insEty);

                                int curSize = insArray.Count;

                                for (int i = prevSize; i < curSize; i++)
                                {
                                    LORDERIAEntity insertComp = (LORDERIAEntity)insArray[i];
                                    // With the block base point moved to the origin, the scale is
                                    // applied, then the rotation, then the move to the insertion point.
                                    insertComp.SetNewPos(block.BasePoint, new LORDERIAPointEx());
                                    insertComp.SetNewScaleFac(entity.ScaleFactorX, entity.ScaleFactorY);
                                    insertComp.SetNewAngle(entity.RotationAngle);
                                    insertComp.SetNewPos(new LORDERIAPointEx(), entity.InsertionPoint);
                                }
                            }
                            else
                            {
                                //
                                // 컨버터에는 영향이 없는 변환(위치, 각도)은 공용함수를 호출하여 
                                // 블록을 구성하는 각각의 엔티티에 적용시킨다.
                                //
                                ety.SetNewPos(block.BasePoint, new LORDERIAPointEx());
                                // For base point (1, 1), scale 2, rotation 0 and insertion point
                                // (10, 0), a block point (2, 1) goes to (1, 0), then (2, 0), then
                                // (12, 0).
                                ety.SetNewScaleFac(entity.ScaleFactorX, entity.ScaleFactorY);
                                ety.SetNewAngle(entity.RotationAngle);
                                ety.SetNewPos(new LORDERIAPointEx(), entity.InsertionPoint);
                                // Entities are collected in block order, with the contents of a
                                // nested insert in place of that insert.
                                insArray.Add(ety);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMDWriter.ExtractInsertEntities() : " + ex.Message);
            }
        }

        /// <summary>
        /// Turns a run of quadratic spline points starting at index k into cubic Bézier segments.
        /// Between two consecutive off-curve points an on-curve point is implied at their midpoint,
        /// as in TrueType outlines, so each off-curve point but the last yields a segment ending at
        /// such a midpoint and the last yields one ending at the explicit on-curve point. k must
        /// point at an off-curve point with a previous point at k - 1 and a run ending on-curve; on
        /// return k is past that point.
        /// </summary>
        private void ExtractPolyDrawBezier(LORDERIAPolyDraw polyEty, 
                                                                             ref int k, 
                                                                             ref LORDERIAPointEx CurrentPos, 
                                                                             double scale)
        {
            LORDERIAPointEx[] cp = new LORDERIAPointEx[3];
            LORDERIAPointEx[] cp1 = new LORDERIAPointEx[4];
            LORDERIAEntity ety = null;
            LORDERIAPointEx tempP = new LORDERIAPointEx();
            bool isCalculated = false;

            // Example: start P at k - 1, then off-curve A and B and on-curve C. The first pass
            // writes P, A and the midpoint of A and B, then k moves to B and the loop stops
            // because C is on-curve; the final segment is midpoint, B, C, leaving k two past B.
            while (((LORDERIAPointEx)polyEty.PointList[k + 1]).PointType != EN_PointType.ONCURVE_QSPLINETO)
            {
                if (isCalculated)
                {
                    // Cloned because tempP is overwritten with the next midpoint below, while
                    // cp[0] must keep the current one.
                    cp[0] = (LORDERIAPointEx)tempP.Clone();
                }
                else
                {
                    cp[0] = (LORDERIAPointEx)polyEty.PointList[k - 1];
                }
                cp[1] = (LORDERIAPointEx)polyEty.PointList[k];

                tempP.X = (((LORDERIAPointEx)polyEty.PointList[k]).X + ((LORDERIAPointEx)polyEty.PointList[k + 1]).X) / 2;
                tempP.Y = (((LORDERIAPointEx)polyEty.PointList[k]).Y + ((LORDERIAPointEx)polyEty.PointList[k + 1]).Y) / 2;
                cp[2] = tempP;

                // MakeBezierFromQBSpline fills the four cubic control points in cp1 from the three
                // quadratic ones; each segment then begins with its own move record in
                // WriteEntityDeg3Bezier.
                LORDERIAUtility.MakeBezierFromQBSpline(cp, cp1);
                ety = new LORDERIADeg3Bezier(cp1);
                WriteEntityDeg3Bezier(ref ety, ref CurrentPos, scale);

                k = k + 1;
                isCalculated = true;
            }

            cp[0] = isCalculated ? tempP : (LORDERIAPointEx)polyEty.PointList[k - 1];
            cp[1] = (LORDERIAPointEx)polyEty.PointList[k++];
            cp[2] = (LORDERIAPointEx)polyEty.PointList[k++];

            LORDERIAUtility.MakeBezierFromQBSpline(cp, cp1);
            ety = new LORDERIADeg3Bezier(cp1);
            WriteEntityDeg3Bezier(ref ety, ref CurrentPos, scale);
        }

        /// <summary>
        /// Writes one LINETO point as a line from CurrentPos; since that start works out to (0, 0)
        /// its move is skipped and only the draw to point k is written, then k advances by one.
        /// </summary>
        private void ExtractPolyDrawLines(LORDERIAPolyDraw polyEty, ref int k, ref LORDERIAPointEx CurrentPos, double scale)
        {
            LORDERIAEntity lineEty = new LORDERIALine();
            ((LORDERIALine)lineEty).StartPoint.X = CurrentPos.X;
            ((LORDERIALine)lineEty).StartPoint.Y = CurrentPos.Y;
            ((LORDERIALine)lineEty).EndPoint.X = polyEty[k].X;
            ((LORDERIALine)lineEty).EndPoint.Y = polyEty[k].Y;
            WriteEntityLine(ref lineEty, ref CurrentPos, scale);
            k = k + 1;
        }

        /// <summary>
        /// 2001-11-19 ETP_MText 에 걸려있는 스타일 접두사 및 접미어 처리.
        /// </summary>
        /// <param name="ety"></param>
        /// <returns></returns>
        private ArrayList ExplodeMTextString(ref ETLMText ety)
        {
            // Style lookup is by name ignoring case, as in WriteEntityText.
            LORDERIAStyle style = null;
            string styleName = ety.TextStyle.ToLower();
            ArrayList al = docAccessInterface.GetObjectList(EN_ListType.STYLE);
            foreach (LORDERIAStyle styleTemp in al)
            {
                if (styleTemp.StyleName.ToLower() == styleName)
                {
                    style = styleTemp;
                    break;
                }
            }
            // An MText whose style name is not in the STYLE list uses txt.shx at full width.
            if (style == null)
            {
                style = new LORDERIAStyle();
                style.PrimaryFontName = "txt.shx";
                style.WidthFactor = 1.0;
            }
            // The MText string parsed below; text between format codes accumulates in part and is
            // stored as a TextInfo when the font, height or underline changes, at a brace and at a
            // paragraph break.
            string ffname = ety.TextString;

            ArrayList textPart = new ArrayList();
            string part = "";
            FontStyle tempFStyle = FontStyle.Regular;
            // Only a TrueType style has its style bits read, from the file in the Windows Fonts
            // folder; otherwise the base style is Regular.
            string filePath = Environment.GetEnvironmentVariable("windir") + "\\Fonts\\" + style.PrimaryFontName;
            if (style.PrimaryFontName.ToLower().IndexOf(".ttf") > 0)
            {
                tempFStyle = CreateFontStyleFromTtfFile(filePath);
            }
            
            double defaultHeight;
            // A style height of 0 means no fixed height, so the entity's TextHeight is used.
            if (style.TextHeight == 0)
            {
                defaultHeight = ety.TextHeight;
            }
            else
            {
                defaultHeight = style.TextHeight;
            }

            double tHeight = ety.TextHeight;
            double tWidth = style.WidthFactor;
            double rotAngle = ety.RotAngle * Math.PI / 180;
            double oblAngle = style.ObliqueAngle * Math.PI / 180;

            // isFirst is true outside braces, where text uses the style's font, file style,
            // default height and width; inside a brace group the settings from format codes apply.
            bool isFirst = true;
            bool newLine = false;

            int charset = 1;

            string primaryFontName = style.PrimaryFontName;
            FontStyle primaryFontStyle = tempFStyle;
            // fonttype is the charset from the last \f code; when it is nonzero, each part is
            // converted from that charset's code page to Unicode before it is stored.
            int fonttype = 0;
            for (int i = 0; i < ffname.Length; i++)
            {
                // A backslash starts a format code; the character after it picks the case, and i
                // is left on the code's last character so the loop's i++ moves past it.
                if (ffname[i] == '\\')
                {
                    i++;
                    switch (ffname[i])
                    {
                        // These codes change nothing here; only the backslash and the code letter
                        // are consumed.
                        case 'A':
                            break;
                        case 'C':
                            break;
                        case 'c':
                            break;
                        // \F switches the font: the text so far is stored with the previous font,
                        // then the name up to ';' becomes the current font.
                        case 'F':
                            if (part != "")
                            {
                                if (fonttype != 0)
                                {
                                    part = ConvertToUnicode(part, fonttype);
                                }
                                TextInfo info = new TextInfo(primaryFontName, primaryFontStyle, part, tHeight, tWidth, newLine);
                                textPart.Add(info);
                                part = "";
                                newLine = false;
                            }
                            i++;
                            primaryFontName = "";
                            while (ffname[i] != ';')
                            {
                                primaryFontName = primaryFontName + ffname[i];
                                i++;

                            }

                            break;
                        // \f carries name, bold, italic, charset and pitch separated by '|'. For
                        // \fArial|b1|i0|c0|p34; the name is Arial, bold is set, italic cleared and
                        // fonttype becomes 0; the index steps below land on the digit after b, the
                        // digit after i, then the first charset digit.
                        case 'f':
                            if (part != "")
                            {
                                if (fonttype != 0)
                                {
                                    part = ConvertToUnicode(part, fonttype);
                                }
                                TextInfo info = new TextInfo(primaryFontName, primaryFontStyle, part, tHeight, tWidth, newLine);
                                textPart.Add(info);
                                part = "";
                                newLine = false;
                            }
                            i++;
                            primaryFontName = "";
                            while (ffname[i] != '|')
                            {
                                primaryFontName = primaryFontName + ffname[i];
                                i++;

                            }
                            i += 2;
                            if (ffname[i] == '1')
                            {
                                primaryFontStyle = primaryFontStyle | FontStyle.Bold;
                            }
                            else
                            {
                                primaryFontStyle = primaryFontStyle & ~FontStyle.Bold;
                            }

                            i += 3;
                            if (ffname[i] == '1')
                            {
                                primaryFontStyle = primaryFontStyle | FontStyle.Italic;
                            }
                            else
                            {
                                primaryFontStyle = primaryFontStyle & ~FontStyle.Italic;
                            }
                            i += 3;
                            int sindex = ffname.IndexOf('|', i);
                            // The charset number runs up to the next '|'; i + 2 then steps over
                            // the '|' and the p to the pitch digits, which run up to ';'.
                            fonttype = Convert.ToInt32(ffname.Substring(i, sindex - i));
                            i = sindex;
                            i += 2;
                            sindex = ffname.IndexOf(';', i);
                            int pitch = Convert.ToInt32(ffname.Substring(i, sindex - i));
                            i = sindex;
                            break;
                        case 'G':
                            break;
                        // \H changes the height for the text that follows.
                        case 'H':
                            if (part != "")
                            {
                                if (fonttype != 0)
                                {
                                    part = ConvertToUnicode(part, fonttype);
                                }
                                TextInfo info = new TextInfo(primaryFontName, primaryFontStyle, part, tHeight, tWidth, newLine);
                                textPart.Add(info);
                                part = "";
                                newLine = false;
                            }
                            i++;
                            int sindex1 = ffname.IndexOf(';', i);
                            // A \H value with a trailing 'x' (for example "2x;") multiplies
                            // tHeight; any other value replaces it.
                            if (ffname[sindex1 - 1] == 'x')
                                tHeight = tHeight * Convert.ToDouble(ffname.Substring(i, sindex1 - i - 1));
                            else
                                tHeight = Convert.ToDouble(ffname.Substring(i, sindex1 - i));
                            i = sindex1;
                            break;
                        // \L and \l switch underline on and off in the current style, after
                        // storing the text written with the previous setting.
                        case 'L':
                            if (part != "")
                            {
                                if (fonttype != 0)
                                {
                                    part = ConvertToUnicode(part, fonttype);
                                }
                                TextInfo info = new TextInfo(primaryFontName, primaryFontStyle, part, tHeight, tWidth, newLine);
                                textPart.Add(info);
                                part = "";
                                newLine = false;
                            }
                            primaryFontStyle = primaryFontStyle | FontStyle.Underline;
                            break;


                        case 'l':
                            if (part != "")
                            {
                                if (fonttype != 0)
                                {
                                    part = ConvertToUnicode(part, fonttype);
                                }
                                TextInfo info = new TextInfo(primaryFontName, primaryFontStyle, part, tHeight, tWidth, newLine);
                                textPart.Add(info);
                                part = "";
                                newLine = false;
                            }
                            primaryFontStyle = primaryFontStyle & ~FontStyle.Underline;
                            break;
                        case 'O':
                            break;
                        case 'o':
                            break;
                        // \P ends a paragraph: the text so far is stored even when empty, so
                        // consecutive breaks give empty parts, and the next part is flagged
                        // newLine. For AB\PCD the parts are AB with newLine false and CD with
                        // newLine true.
                        case 'P':
                            charset++;
                            {
                                if (fonttype != 0)
                                {
                                    part = ConvertToUnicode(part, fonttype);
                                }
                                TextInfo info;
                                // Outside braces the style defaults are used, inside them the
                                // current settings.
                                if (isFirst)
                                {
                                    info = new TextInfo(style.PrimaryFontName, tempFStyle, part, defaultHeight, style.WidthFactor, newLine);
                                }
                                else
                                {
                                    info = new TextInfo(primaryFontName, primaryFontStyle, part, tHeight, tWidth, newLine);
                                }
                                newLine = true;
                                textPart.Add(info);
                                part = "";
                            }
                            break;

                        case 'Q':
                            break;
                        case 'q':
                            break;
                        case 'S':
                            break;
                        case 'T':
                            break;
                        case 't':
                            break;
                        // \U+XXXX inserts the character with that hex code. With fonttype 0 it is
                        // added at once; otherwise the escape is kept so ConvertToUnicode can
                        // decode it after converting the surrounding bytes. i moves to the last
                        // hex digit.
                        case 'U':
                            if (fonttype == 0)
                            {
                                part = part + Convert.ToChar(Convert.ToInt16(ffname.Substring(i + 2, 4), 16));
                            }
                            else
                            {
                                part = part + "\\U+" + ffname.Substring(i + 2, 4);
                            }
                            i += 5;
                            break;

                        case 'W':
                            break;
                        case 'w':
                            break;
                        case 'X':
                            break;
                        // \{ and \} give literal braces, unlike bare braces, which open and close
                        // groups.
                        case '{':
                            part = part + "{";
                            break;
                        case '}':
                            part = part + "}";
                            break;

                    }
                }
                else
                {
                    // A bare '{' opens a group: the text so far is stored with the style defaults
                    // and the height goes back to the default.
                    if (ffname[i] == '{')
                    {
                        isFirst = false;
                        if (part != "")
                        {
                            if (fonttype != 0)
                            {
                                part = ConvertToUnicode(part, fonttype);
                            }
                            TextInfo info = new TextInfo(style.PrimaryFontName, tempFStyle, part, defaultHeight, style.WidthFactor, newLine);
                            textPart.Add(info);
                            part = "";
                            newLine = false;
                        }
                        tHeight = defaultHeight;
                    }
                    else if (ffname[i] == '}')
                    {
                        // A bare '}' closes a group: the text so far is stored with the group's
                        // settings, and the style bits return to those read from the style's font
                        // file.
                        if (part != "")
                        {
                            if (fonttype != 0)
                            {
                                part = ConvertToUnicode(part, fonttype);
                            }
                            TextInfo info = new TextInfo(primaryFontName, primaryFontStyle, part, tHeight, tWidth, newLine);
                            textPart.Add(info);
                            part = "";
                            newLine = false;
                        }
                        isFirst = true;
                        primaryFontStyle = tempFStyle;
                    }
                    else
                    {
                        part = part + ffname[i];
                    }
                }
            }
            // Remaining text is stored with the defaults outside a group and with the current
            // settings inside one.
            if (part != "")
            {
                TextInfo info;
                if (isFirst)
                {
                    if (fonttype != 0)
                    {
                        part = ConvertToUnicode(part, fonttype);
                    }
                    info = new TextInfo(style.PrimaryFontName, tempFStyle, part, defaultHeight, style.WidthFactor, newLine);
                }
                else
                {
                    if (fonttype != 0)
                    {
                        part = ConvertToUnicode(part, fonttype);
                    }
                    info = new TextInfo(primaryFontName, primaryFontStyle, part, tHeight, tWidth, newLine);
                }
                textPart.Add(info);
            }

            return textPart;
        }

        /// <summary>
        /// Decodes text whose characters each carry one byte in the code page for charset into
        /// Unicode, turning \U+XXXX escapes into the characters they name. For ab\U+0041cd, ab is
        /// converted, the character with code 0x41 is added, and cd is converted by a recursive
        /// call.
        /// </summary>
        private string ConvertToUnicode(string text, int charset)
        {
            string result = "";
            int StartPos = 0;

            int u = text.IndexOf("\\U+", StartPos);
            if (u < 0)
            {
                int len = text.Length;
                byte[] Source;
                Source = new byte[len];

                for (int j = 0; j < len; j++)
                {
                    // Each char is cast to byte, keeping its low 8 bits.
                    Source[j] = (byte)text[StartPos + j];
                }

                // Encoding.Convert re-encodes the bytes from the code page to UTF-16, which in
                // .NET is little-endian with two bytes per code unit.
                byte[] Converted = Encoding.Convert(Encoding.GetEncoding(TTFUtil.CharSet2CodePage(charset)), Encoding.GetEncoding("UTF-16"), Source);

                // Characters are rebuilt from byte pairs, low byte first.
                for (int j = 0; j < Converted.Length; j = j + 2)
                {
                    result = result + ((char)(Converted[j + 1] * 0x100 + Converted[j]));
                }
            }
            else
            {
                while (u >= 0)
                {
                    int len = u - StartPos;

                    byte[] Source;
                    Source = new byte[len];

                    for (int j = 0; j < len; j++)
                    {
                        Source[j] = (byte)text[StartPos + j];
                    }

                    byte[] Converted = Encoding.Convert(Encoding.GetEncoding(TTFUtil.CharSet2CodePage(charset)), Encoding.GetEncoding("UTF-16"), Source);

                    for (int j = 0; j < Converted.Length; j = j + 2)
                    {
                        result = result + ((char)(Converted[j + 1] * 0x100 + Converted[j]));
                    }

                    // The four hex digits after \U+ become one character.
                    result = result + ((char)Convert.ToInt16(text.Substring(u + 3, 4), 16));

                    // An escape is 7 characters long, so the next segment begins at u + 7.
                    StartPos = u + 7;
                    u = text.IndexOf("\\U+", StartPos);
                }
                // Text after the last escape contains none, so the recursive call takes the first
                // branch.
                if (StartPos < text.Length)
                {
                    result = result + ConvertToUnicode(text.Substring(StartPos), charset);
                }
            }
            return result;
        }

        /// <summary>
        /// Serialises strucDIG into buff and appends strucSize bytes to the file.
        /// </summary>
        private void WriteDIGEntity()
        {
            // The array is pinned so StructureToPtr has a fixed address to write to; fDeleteOld is
            // false because buff holds no earlier unmanaged allocations, and the handle is freed
            // before the write because Write takes the managed array.
            GCHandle handle = GCHandle.Alloc(buff, GCHandleType.Pinned);
            Marshal.StructureToPtr(strucDIG, handle.AddrOfPinnedObject(), false);
            handle.Free();
            fileStreamWriter.Write(buff, 0, strucSize);
        }
    }
}
