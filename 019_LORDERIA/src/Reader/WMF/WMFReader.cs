/*
 * Converts a Windows metafile into layers, styles and drawing entities held by the document behind
 * base.iEtyCreate. ReadFile opens the stream and calls ReadWMFFile. ReadHeader then tells
 * standard, placeable and clipboard files apart and leaves the stream at the first record.
 * ReadWMFRecords walks the records and hands each body to ReadWMFEntity, which dispatches by
 * function number to the readers below. The readers share the pen position, the Y-flip state
 * (heightOfDrawing, mapMode, yAxis) and the latest font style, so records must be handled in file
 * order. ReadComplete closes the stream and finishes the document.
 */
namespace LORDERIA.Reader.WMF
{
    using System;
    using System.Diagnostics;
    using System.Collections;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;


    using LORDERIA.ObjectLibrary;
    using LORDERIA.TTF;

    /// <summary>
    /// Reads a metafile through the FileReader base, whose iEtyCreate receives every layer, style
    /// and entity produced here. The fields below carry state from one record to the next.
    /// </summary>
    public class WMFReader : FileReader
    {

        /// <summary>
        /// Opened read-only by ReadFile and left at the first record by the header checks. After
        /// that, every record reader only consumes bytes in sequence, so any extra Read or Seek
        /// shifts all later records.
        /// </summary>
        private FileStream fileStreamReader;
        /// <summary>
        /// Pen position set by MoveTo and advanced by each LineTo. Its Y is already flipped by
        /// YCoordinate, so LineTo copies it into the start point unchanged.
        /// </summary>
        private LORDERIAPointEx currentPosition;
        private LORDERIAPointEx recentMoveTOExPosition;
        /// <summary>
        /// Reference height for the Y flip in YCoordinate. The placeable and clipboard checks set
        /// it to ExtMax.Y minus ExtMin.Y, and ReadWMFFile sets it to zero for a standard file.
        /// </summary>
        private double heightOfDrawing;
        /// <summary>
        /// Counts font records so that each style gets its own name: TXTSTYLE1 for the first,
        /// TXTSTYLE2 for the second, and so on.
        /// </summary>
        private int numOfTxtBlocks;
        /// <summary>
        /// Replaced at each font record, and text records take its style name. While it is still
        /// null, text keeps its default style.
        /// </summary>
        private LORDERIAStyle etyStyle;
        /// <summary>
        /// Font values of the latest font record, read by both text readers. Before any font record
        /// it is the struct default, so text gets rotation 0 and height 0.
        /// </summary>
        private CreateFontIndirect createFontIndirect;
        private string layerName;
        /// <summary>
        /// Overwritten by each map-mode record. YCoordinate only tests for the value 1, which flips
        /// Y whatever yAxis says.
        /// </summary>
        private int mapMode;
        private LORDERIAPointEx windowOrg;
        private LORDERIAPointEx viewportOrg;
        /// <summary>
        /// Index 0 holds the X extent and index 1 the Y extent. A negative Y extent in either array
        /// switches yAxis.
        /// </summary>
        private double[] windowExt, viewportExt;
        private WindowOrg windowOrgPostn;
        /// <summary>
        /// Starts as TopToBottom, so Y is flipped. It switches to BottomToTop at the first negative
        /// Y extent, and nothing in the class switches it back. Records before that point are
        /// flipped and later ones are not, unless the map mode is 1.
        /// </summary>
        private YAxis yAxis;

        //*****************************Constructor****************************
        public WMFReader()
        {
            // ReadFile does not reset these fields, so a reused reader starts the next file with
            // the pen position, mapping state and style counter left by the previous one.
            currentPosition = new LORDERIAPointEx(0, 0);
            recentMoveTOExPosition = new LORDERIAPointEx(0, 0);
            numOfTxtBlocks = 0;
            // Every entity from the record loop, and from the pie, chord and poly-polygon readers,
            // is tagged with this layer name.
            layerName = "Layer0";
            mapMode = 8; // MM_ANISOTROPIC
            windowOrg = new LORDERIAPointEx(0, 0);
            viewportOrg = new LORDERIAPointEx(0, 0);
            windowExt = new double[2] { 1, 1 };
            viewportExt = new double[2] { 1, 1 };
            windowOrgPostn = WindowOrg.UpeerLeft;
            yAxis = YAxis.TopToBottom;
        }

        //************************************************************************
        // This function reads the WMF file by calling different functions which read 
        // the header informetion like Standard Metafile, Placeable Metafile, 
        //           
        //***********************************************************************
        private void ReadWMFFile()
        {
            // Errors are logged and rethrown, so ReadFile's handler closes the stream and reports
            // failure.
            try
            {
                // For every known type, ReadHeader leaves the stream at the first record. On
                // Unknown, the position depends on which checks read ahead.
                FileType fileType = ReadHeader();
                if (fileType == FileType.Standard)
                {
                    // A standard header carries no bounds, so the flip height is zero and a
                    // flipped Y becomes the negated raw value, e.g. raw 120 becomes -120.
                    heightOfDrawing = 0;
                }
                if (fileType != FileType.Unknown)
                {
                    this.ReadWMFRecords();
                    if (fileType == FileType.Standard)
                    {
                        // Standard files get their extents only after all records are read,
                        // because they are measured from the created entities. Placeable and
                        // clipboard files already set the header extents during the header checks.
                        this.SetBoundingBox();
                    }
                }
                else
                {
                    // No records are read here, and the method returns without throwing, so
                    // ReadFile still goes on to ReadComplete with no entities added.
                    MessageBox.Show(" File type is unkonwn ");
                }
            }
            catch (Exception e)
            {
                Console.Write("Error reading the file !!! " + e.Message + e.StackTrace);
                throw;
            }
        }
        //************************FUNCTION DECLERATION*************************
        // This function reads the header of the wmf file.
        private FileType ReadHeader()
        {
            // Four bytes are enough to tell the kinds apart: a first byte of 0 or 1, the four-byte
            // locator key, or the 0x50 0xC3 clipboard signature.
            const int buffSize = 4;
            byte[] buff = new byte[buffSize];
            fileStreamReader.Read(buff, 0, buffSize);

            // The checks run in this order, and each may move the stream. The standard check skips
            // ahead only on a match. The placeable check reads further only after all four bytes
            // match. The clipboard check seeks either to the records or back to offset 4.
            if (this.IsStandardMetaFile(buff))
            {
                return FileType.Standard;
            }
            if (this.IsPlaceableMetaFile(buff))
            {
                return FileType.Placeable;
            }
            if (this.IsClipboardMetaFile(buff))
            {
                return FileType.Clipboard;
            }
            return FileType.Unknown;
        }
        //************************************************************************
        // This function sets the Bouning Box point.
        //***********************************************************************
        private void SetBoundingBox()
        {
            // Only the first layer's entities are measured. If there is no layer at all, the
            // header extents are left as they are.
            LORDERIAHeader header = base.iEtyCreate.GetHeader();
            IEntityDocumentAccess access = (IEntityDocumentAccess)base.iEtyCreate;
            ArrayList objectList = access.GetObjectList(EN_ListType.LAYER);
            if (objectList.Count != 0)
            {
                ArrayList entityList = ((LORDERIALayer)objectList[0]).EntityList;
                LORDERIAPointEx minpoint = new LORDERIAPointEx();
                LORDERIAPointEx maxpoint = new LORDERIAPointEx();
                // When FindExtents fails, for example for a drawing with no entities, the header
                // falls back to a square from 0 to 1000.
                if (LORDERIAUtility.FindExtents(entityList, minpoint, maxpoint))
                {
                    header.ExtMax.X = maxpoint.X;
                    header.ExtMax.Y = maxpoint.Y;
                    header.ExtMin.X = minpoint.X;
                    header.ExtMin.Y = minpoint.Y;
                }
                else
                {
                    header.ExtMax.X = 1000.0;
                    header.ExtMax.Y = 1000.0;
                    header.ExtMin.X = 0.0;
                    header.ExtMin.Y = 0.0;
                }
            }
        }

        //************************************************************************
        // This function checks wheather the FileType is a Standard Metafile or not.
        //***********************************************************************
        private bool IsStandardMetaFile(byte[] buff)
        {
            bool isStMetaFile = false;
            // A first byte of 0 is accepted on its own, while a first byte of 1 also needs byte 2
            // to equal 9.
            if (buff[0] == 0)       // Memory Metafile
            {
                isStMetaFile = true;
            }
            else if (buff[0] == 1 && buff[2] == 9)     // Disk Metafile
            {
                isStMetaFile = true;
            }

            // The 4 header bytes already read plus the 14 skipped make the 18-byte standard
            // header, so the record loop starts at the first record.
            if (isStMetaFile)
            {
                // Skip Rest Of Header And Move To First Record
                fileStreamReader.Seek(14, SeekOrigin.Current);
            }

            return isStMetaFile;
        }
        //************************************************************************
        // This function checks wheather the FileType is a Placeable Metafile or not.
        //***********************************************************************
        private bool IsPlaceableMetaFile(byte[] buff)
        {
            // The header is fetched up front because a match writes the bounds straight into its
            // extents.
            LORDERIAHeader lorderiaHead = base.iEtyCreate.GetHeader();
            bool isPlMetaFile = true;
            // The locator key is compared byte by byte with the four header bytes. Any mismatch
            // leaves the stream untouched at offset 4 for the clipboard check.
            byte[] plDataBuff = new byte[] { 0xd7, 0xcd, 0xc6, 0x9a };

            // Check For The Special Locator Record
            for (int i = 0; i < buff.Length; i++)
            {
                if (buff[i] != plDataBuff[i])
                {
                    isPlMetaFile = false;
                    break;
                }
            }
            // Check The Header To See If It Is Really A Placeable Metafile
            if (isPlMetaFile)
            {
                const int buffSzBytes = 8;
                fileStreamReader.Seek(2, SeekOrigin.Current); //Skip the metafile handle
                plDataBuff = new byte[buffSzBytes];
                // After the 4-byte key and the 2 skipped bytes, these 8 bytes hold four signed
                // 16-bit values. They are read in turn into ExtMin.X, ExtMin.Y, ExtMax.X and
                // ExtMax.Y.
                fileStreamReader.Read(plDataBuff, 0, buffSzBytes);
                lorderiaHead.ExtMin.X = ConvertByteValueToInt(plDataBuff, 0, 2);
                lorderiaHead.ExtMin.Y = ConvertByteValueToInt(plDataBuff, 2, 2);
                lorderiaHead.ExtMax.X = ConvertByteValueToInt(plDataBuff, 4, 2);
                lorderiaHead.ExtMax.Y = ConvertByteValueToInt(plDataBuff, 6, 2);
                // Example: bounds 0, 0, 1000, 800 give a drawing height of 800, so a raw Y of 100
                // later maps to 700.
                heightOfDrawing = lorderiaHead.ExtMax.Y - lorderiaHead.ExtMin.Y;
                // Jumps to absolute offset 40, where the record loop expects the first record,
                // whatever position the reads above ended at.
                fileStreamReader.Seek(40, SeekOrigin.Begin);
            }
            return isPlMetaFile;
        }
        //***********************************************************************
        // This function checks wheather the FileType is a Clipboard Metafile or not.
        //***********************************************************************
        private bool IsClipboardMetaFile(byte[] buff)
        {
            bool isClpBrdMetaFile = false;
            LORDERIAHeader lorderiaHead = base.iEtyCreate.GetHeader();
            // Bytes 2 and 3 give the number of 89-byte directory entries to scan, and the scan
            // stops at the first entry that starts with 0x03 0x00. With a count of 0 nothing is
            // read and the check fails.
            if (buff[0] == 0x50 && buff[1] == 0xc3)
            {
                int numOfObj = ConvertByteValueToInt(buff, 2, 2);
                int buffSize = 89;
                byte[] buff1 = new byte[buffSize];
                for (int i = 0; i < numOfObj; i++)
                {
                    fileStreamReader.Read(buff1, 0, buffSize);
                    if (buff1[0] == 0x03 && buff1[1] == 0x00)
                    {
                        isClpBrdMetaFile = true;
                        break;
                    }
                }
                if (isClpBrdMetaFile)
                {
                    // Bytes 6 to 9 of the matching entry give the absolute offset of the metafile
                    // data. The 4 bytes read there reuse buff and decide which branch runs.
                    int offset = ConvertByteValueToInt(buff1, 6, 4);
                    fileStreamReader.Seek(offset, SeekOrigin.Begin);
                    fileStreamReader.Read(buff, 0, 4);
                    int constStdCtrlSize = 8; //meta header size in words
                    int constEnhCtrlSize = 32; //enhanced metafile header size in bytes
                    int miscCtrlSize = 18;                        // painters tabsize + total size of fields preceeding painters tab
                    if (buff[2] == 0 && buff[3] == 0)             //enhanced metafile - 32 bit records
                    {
                        // Skips 4 more bytes, then reads 16. The extents are read as 8-byte
                        // values, of which ConvertByteValueToInt keeps only the first four bytes.
                        fileStreamReader.Seek(4, SeekOrigin.Current);
                        byte[] buff2 = new byte[16];
                        fileStreamReader.Read(buff2, 0, 16);
                        lorderiaHead.ExtMax.X = ConvertByteValueToInt(buff2, 0, 8);
                        lorderiaHead.ExtMax.Y = ConvertByteValueToInt(buff2, 8, 8);
                        lorderiaHead.ExtMin.X = 0;
                        lorderiaHead.ExtMin.Y = 0;
                        // Moves to offset + 32 + 18, i.e. 50 bytes past the data start, where the
                        // record loop begins.
                        fileStreamReader.Seek(offset + constEnhCtrlSize + miscCtrlSize, SeekOrigin.Begin);
                    }
                    else                                              // standard metafile - 16 bit records
                    {
                        // Bytes 2 and 3 of the four already read give ExtMax.X, and the next two
                        // bytes in the stream give ExtMax.Y. The minimum is fixed at the origin.
                        lorderiaHead.ExtMax.X = ConvertByteValueToInt(buff, 2, 2);
                        fileStreamReader.Read(buff, 0, 2);
                        lorderiaHead.ExtMax.Y = ConvertByteValueToInt(buff, 0, 2);
                        lorderiaHead.ExtMin.X = 0;
                        lorderiaHead.ExtMin.Y = 0;
                        // Moves to offset + 8 + 18, i.e. 26 bytes past the data start, before the
                        // record loop begins.
                        fileStreamReader.Seek(offset + constStdCtrlSize + miscCtrlSize, SeekOrigin.Begin);
                    }

                    // Since ExtMin.Y is set to 0 in both branches, the flip height equals
                    // ExtMax.Y.
                    heightOfDrawing = lorderiaHead.ExtMax.Y - lorderiaHead.ExtMin.Y;
                }
                else
                {
                    // just move reader back after reading
                    fileStreamReader.Seek(4, SeekOrigin.Begin);
                }
            }
            return isClpBrdMetaFile;
        }

        //*****************************************************************************
        // This function converts the given byte array's specified portion which is
        // supposed to be in little-endian format. The read number is returned as an int
        // value.
        //*****************************************************************************
        private int ConvertByteValueToInt(byte[] buff, int start, int numOfBytes)
        {
            // Starts from the most significant byte and shifts in each lower one. Example: bytes
            // 0x34 0x12 with length 2 give 0x1234 = 4660. Bytes 0xFF 0xFF give 65535, which the
            // short cast turns into -1.
            int value = buff[start + numOfBytes - 1];
            for (int i = start + numOfBytes - 2; i >= start; i--)
            {
                value = value << 8;
                value = value | buff[i];
            }
            // Only 2-byte values need the cast. A 4-byte value already fills the int, so its top
            // bit gives the sign. With more than four bytes, the shifts push the extra high bytes
            // out, leaving the value of the first four.
            if (numOfBytes == 2)
            {
                value = (short)value;
            }
            return value;
        }


        /// <summary>
        /// Every record reader passes raw Y values through here, while X values are used unchanged.
        /// Example: with heightOfDrawing 800, raw Y 100 becomes 700. Once yAxis is BottomToTop and
        /// the map mode is not 1, raw 100 stays 100.
        /// </summary>
        private double YCoordinate(int realYCoord)
        {
            double yCordTranslation;
            if (this.mapMode == 1 || yAxis == YAxis.TopToBottom) // MM_TEXT
            { // Y-Axis on Screen is Reversed
                yCordTranslation = heightOfDrawing - realYCoord;
            }
            else
            {
                yCordTranslation = realYCoord;
            }
            return yCordTranslation;
        }
        //************************************************************************
        // This function repeatedly reads the different win 3.x records like
        // WMFEntityMoveto, WMFEntityLineTo or WMFEntityEllipse from the file and 
        // invokes the specific functions which do the conversion of the win 3.x WMF 
        // and store the data in the vectorizer classes.
        //***********************************************************************
        private void ReadWMFRecords()
        {
            byte[] buff = new byte[4];
            // One layer is created per read, and every entity the loop adds takes its name.
            LORDERIALayer lorderiaLayer = (LORDERIALayer)(base.iEtyCreate.CreateEntity(EN_OtherObjectType.LAYER));
            lorderiaLayer.Name = layerName;
            bool bEophFound = false; //End of Picture
            try
            {
                do
                {
                    //read record size
                    fileStreamReader.Read(buff, 0, 4);
                    // The size counts 16-bit words, including the 4-byte size field itself, so
                    // (size - 2) * 2 bytes follow it, starting with the 2-byte function number.
                    // Example: size 5 leaves 6 bytes, holding the function, then Y and X as a
                    // line-to reader expects.
                    int recSize = ConvertByteValueToInt(buff, 0, 4);

                    //record must hold at least its function and fit in the rest of the file
                    long dataSize = ((long)recSize - 2) * 2;
                    // Leaving here ends the loop without an error, and every entity added so far
                    // is kept.
                    if (recSize < 3 || dataSize > fileStreamReader.Length - fileStreamReader.Position)
                    {
                        break;
                    }

                    //read record vector
                    byte[] rawData = new byte[(int)dataSize];
                    // The whole body, function word included, is passed on. That is why every
                    // record reader finds its first parameter at offset 2.
                    fileStreamReader.Read(rawData, 0, (int)dataSize);

                    int recFunc = ConvertByteValueToInt(rawData, 0, 2);
                    // Function 0 marks the end record. The loop runs until it appears or a size
                    // check stops the loop.
                    if (recFunc != 0x00)
                    {
                        // Null comes back for records that only change state, for unknown
                        // functions and for poly-polygons, which add their own entities.
                        LORDERIAEntity entity = ReadWMFEntity(rawData);
                        if (entity != null)
                        {
                            entity.LayerName = lorderiaLayer.Name;
                            base.iEtyCreate.AddToList(ref entity);
                        }
                    }
                    else
                    {
                        bEophFound = true;
                    }

                } while (!bEophFound);
            }
            catch (Exception e)
            {
                Console.WriteLine("WMFReader.ReadRecords() : " + e.Message);
                throw;
            }
        }

        private LORDERIAEntity ReadWMFEntity(byte[] buff)
        {
            LORDERIAEntity entity =null;
            int contrType = ConvertByteValueToInt(buff, 0, 2);
            // Parameters are stored last argument first, which is why Y sits at offset 2 and X at
            // 4 in the point records below. For line, text, polyline, polygon, rectangle and
            // round-rect records the entity is created here. The arc, pie, ellipse and chord
            // readers create their own through the ref parameter, because the entity type depends
            // on the data.
            switch (contrType)
            {
                case 0x0103: // META_SETMAPMODE
                    mapMode = ConvertByteValueToInt(buff, 2, 2);
                    break;
                case 0x020B: // META_SETWINDOWORG
                    windowOrg.X = ConvertByteValueToInt(buff, 4, 2);
                    windowOrg.Y = ConvertByteValueToInt(buff, 2, 2);
                    break;
                case 0x020C: // META_SETWINDOWEXT
                    ReadWMFEntitySetWindowEXT(buff);
                    break;
                case 0x020D: // META_SETVIEWPORTORG
                    viewportOrg.X = ConvertByteValueToInt(buff, 4, 2);
                    viewportOrg.Y = ConvertByteValueToInt(buff, 2, 2);
                    break;
                case 0x020E: // META_SETVIEWPORTEXT
                    ReadWMFEntitySetViewportEXT(buff);
                    break;
                case 0x0213: // META_LINETO
                    entity = iEtyCreate.CreateEntity(EN_EntityType.LINE);
                    ReadWMFEntityLineTo(ref entity, buff);
                    break;
                case 0x0214: // META_MOVETO
                    ReadWMFEntityMoveto(buff);
                    break;
                case 0x0521: // META_TEXTOUT
                    entity = iEtyCreate.CreateEntity(EN_EntityType.TEXT);
                    ReadWMFEntityTextout(ref entity, buff);
                    break;
                case 0x0325: // META_POLYLINE
                    entity = iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
                    ReadWMFEntityPolyline(ref entity, buff);
                    break;
                case 0x0324: // META_POLYGON
                    entity = iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
                    ReadWMFEntityPolygon(ref entity, buff);
                    break;
                case 0x0538: // META_POLYPOLYGON
                    ReadWMFEntityPolyPolygon(buff);
                    break;
                case 0x0817: // META_ARC
                    ReadWMFEntityArc(ref entity, buff);
                    break;
                // The pie and chord readers add their arc themselves and return a polyline here,
                // so each such record yields two entities.
                case 0x081A: // META_PIE
                    ReadWMFEntityPie(ref entity, buff);
                    break;
                case 0x0418: // META_ELLIPSE
                    ReadWMFEntityEllipse(ref entity, buff);
                    break;
                // Font records produce no entity. They set the style and font values that later
                // text records use, so their position relative to the text records matters.
                case 0x02FB: // META_CREATEFONTINDIRECT
                    ReadWMFEntityStyle(buff);
                    break;
                case 0x0830: // META_CHORD
                    ReadWMFEntityChord(ref entity, buff);
                    break;
                case 0x0A32: // META_EXTTEXTOUT
                    entity = iEtyCreate.CreateEntity(EN_EntityType.TEXT);
                    ReadWMFEntityText(ref entity, buff);
                    break;
                case 0x041B: // META_RECTANGLE
                    entity = iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
                    ReadWMFEntityRectangle(ref entity, buff);
                    break;
                case 0x061C: // META_ROUNDRECT
                    entity = iEtyCreate.CreateEntity(EN_EntityType.LWPOLYLINE);
                    ReadWMFEntityRoundRect(ref entity, buff);
                    break;
                // Any other function is skipped; its bytes were already consumed by the record
                // loop.
                default:
                    break;
            }
            return entity;
        }

        //************************************************************************
        // This function closes the file and completes the reading.
        //***********************************************************************
        private void ReadComplete()
        {
            // Closes the stream, then tells iEtyCreate that reading has finished. ReadFile calls
            // this only after a read that did not throw.
            if (fileStreamReader != null)
            {
                fileStreamReader.Close();
            }
            iEtyCreate.ReadComplete();
        }

        //************************************************************************
        // This function reads and sets the viewport extents.
        //***********************************************************************
        protected void ReadWMFEntitySetViewportEXT(byte[] buff)
        {
            // X comes from offset 4 and Y from offset 2. Among these extents, only the sign of Y
            // changes how coordinates are converted, through yAxis.
            this.viewportExt[0] = this.ConvertByteValueToInt(buff, 4, 2);
            this.viewportExt[1] = this.ConvertByteValueToInt(buff, 2, 2);
            if (viewportExt[1] < 0)
            {
                yAxis = YAxis.BottomToTop;
            }

        }

        //************************************************************************
        //This function reads and sets the window extents.
        //***********************************************************************
        protected void ReadWMFEntitySetWindowEXT(byte[] buff)
        {
            this.windowExt[0] = this.ConvertByteValueToInt(buff, 4, 2);
            this.windowExt[1] = this.ConvertByteValueToInt(buff, 2, 2);
            // A negative window Y extent also marks the window origin position as lower left.
            if (windowExt[1] < 0)
            {
                yAxis = YAxis.BottomToTop;
                windowOrgPostn = WindowOrg.LowerLeft;
            }
        }

        //************************************************************************
        //This function reads and sets the end point of the line.
        //***********************************************************************
        protected void ReadWMFEntityLineTo(ref LORDERIAEntity entity, byte[] buff)
        {
            // The cast needs the caller to have created a LINE entity. Example: with height 100, a
            // move to (10, 20) sets the pen to (10, 80). A following line to (30, 40) then runs
            // from (10, 80) to (30, 60), and the pen ends at (30, 60).
            LORDERIALine line = (LORDERIALine)entity;
            line.StartPoint.X = this.currentPosition.X;
            line.StartPoint.Y = this.currentPosition.Y;

            line.EndPoint.X = this.ConvertByteValueToInt(buff, 4, 2);
            line.EndPoint.Y = this.YCoordinate(ConvertByteValueToInt(buff, 2, 2));

            this.currentPosition.X = line.EndPoint.X;
            this.currentPosition.Y = line.EndPoint.Y;
        }
        //************************************************************************
        //This function reads and sets the current position.
        //***********************************************************************
        protected void ReadWMFEntityMoveto(byte[] buff)
        {
            // The pen and the last move-to point are both stored with Y already flipped, so later
            // line records use them without converting again.
            this.currentPosition.X = this.ConvertByteValueToInt(buff, 4, 2);
            this.currentPosition.Y = this.YCoordinate(this.ConvertByteValueToInt(buff, 2, 2));
            this.recentMoveTOExPosition.X = this.currentPosition.X;
            this.recentMoveTOExPosition.Y = this.currentPosition.Y;

        }
        //************************************************************************
        //Reads and sets the polyline entities such as number of verices and their
        //points.
        //***********************************************************************
        protected void ReadWMFEntityPolyline(ref LORDERIAEntity entity, byte[] buff)
        {
            LORDERIAPolyLine polyline = (LORDERIAPolyLine)entity;
            // The count sits at offset 2, followed by one X,Y pair of 16-bit values per point from
            // offset 4. The bound nCnt*4 gives nCnt passes: for 3 points, i takes 4, 8 and 12 and
            // reads bytes 4 to 15. A count of 0 leaves the polyline empty.
            int nCnt = ConvertByteValueToInt(buff, 2, 2);
            for (int i = 4; i <= nCnt * 4; i = i + 4)
            {
                double x = ConvertByteValueToInt(buff, i, 2);
                double y = YCoordinate(this.ConvertByteValueToInt(buff, i + 2, 2));
                polyline.VerticesAray.Add(new LORDERIAVertex(x, y));
            }
        }
        //************************************************************************
        //This function reads the polygon information and sets the appropriate data.
        //***********************************************************************
        protected void ReadWMFEntityPolygon(ref LORDERIAEntity entity, byte[] buff)
        {
            LORDERIAPolyLine polyline = (LORDERIAPolyLine)entity;
            // Same point layout as the polyline reader; the first point is not repeated at the
            // end.
            int nCnt = this.ConvertByteValueToInt(buff, 2, 2);
            for (int i = 4; i <= nCnt * 4; i = i + 4)
            {
                double x = this.ConvertByteValueToInt(buff, i, 2);
                double y = this.YCoordinate(this.ConvertByteValueToInt(buff, i + 2, 2));
                polyline.VerticesAray.Add(new LORDERIAVertex(x, y));
            }
            // The rectangle and poly-polygon readers also set Flag 1 on their outlines.
            polyline.Flag = 1;
        }
        //************************************************************************
        //This function reads the Arc coordinates and sets the respective data.
        //***********************************************************************
        protected void ReadWMFEntityArc(ref LORDERIAEntity entity, byte[] buff)
        {
            // Eight values sit at offsets 2 to 16. The pair at 4 and 2 gives EndParam, and the
            // pair at 8 and 6 gives StartParam. The pairs at 12/10 and 16/14 are opposite corners
            // of the bounding box.
            double yart = this.YCoordinate(this.ConvertByteValueToInt(buff, 2, 2));
            double xart = this.ConvertByteValueToInt(buff, 4, 2);
            double yend = this.YCoordinate(this.ConvertByteValueToInt(buff, 6, 2));
            double xend = this.ConvertByteValueToInt(buff, 8, 2);

            double yye = this.YCoordinate(this.ConvertByteValueToInt(buff, 10, 2));
            double xxe = this.ConvertByteValueToInt(buff, 12, 2);
            double yys = this.YCoordinate(this.ConvertByteValueToInt(buff, 14, 2));
            double xxs = this.ConvertByteValueToInt(buff, 16, 2);

            // The box counts as a circle only when its signed X span equals its absolute Y span.
            // Example: with height 200, X from 0 to 100 and raw Y 0 and 100 (flipped to 200 and
            // 100), both spans are 100. That gives an ARC centred at (50, 150) with radius 50.
            if (xxe - xxs == Math.Abs(yye - yys))
            {
                entity = iEtyCreate.CreateEntity(EN_EntityType.ARC);
                LORDERIAArc arc = (LORDERIAArc)entity;
                arc.CenterPoint.X = (xxe + xxs) / 2;
                arc.CenterPoint.Y = (yye + yys) / 2;
                // The radius is kept as the X of the major axis point, with ratio 1.
                arc.EndMajorPoint.X = Math.Abs(xxe - arc.CenterPoint.X);
                arc.EndMajorPoint.Y = 0.0;
                arc.RatioMinorMajor = 1.0;

                double angle = Math.Atan2((yend - arc.CenterPoint.Y), (xend - arc.CenterPoint.X));
                // Atan2 returns an angle between -π and π. Negative angles get 2π added, so both
                // parameters lie in [0, 2π). Example: point (50, 100) against centre (50, 150)
                // gives -π/2, stored as 3π/2.
                angle = angle < 0 ? (2 * Math.PI + angle) : angle;
                arc.StartParam = angle;

                angle = Math.Atan2((yart - arc.CenterPoint.Y), (xart - arc.CenterPoint.X));
                angle = angle < 0 ? (2 * Math.PI + angle) : angle;
                arc.EndParam = angle;
            }
            else
            {
                entity = iEtyCreate.CreateEntity(EN_EntityType.ELLIPTICALARC);
                LORDERIAEllipse elliptarc = (LORDERIAEllipse)entity;
                elliptarc.CenterPoint.X = (xxe + xxs) / 2;
                elliptarc.CenterPoint.Y = (yye + yys) / 2;
                // The major axis point always lies on X at half the box width. The ratio below
                // divides the smaller half-extent by the larger, so it is at most 1. Example:
                // half-width 50 and half-height 25 give 0.5.
                elliptarc.EndMajorPoint.X = Math.Abs(xxe - elliptarc.CenterPoint.X);
                elliptarc.EndMajorPoint.Y = 0.0;
                double minor, major;
                if (Math.Abs(yye - elliptarc.CenterPoint.Y) < Math.Abs(xxe - elliptarc.CenterPoint.X))
                {
                    minor = Math.Abs(yye - elliptarc.CenterPoint.Y);
                    major = Math.Abs(xxe - elliptarc.CenterPoint.X);
                }
                else
                {
                    minor = Math.Abs(xxe - elliptarc.CenterPoint.X);
                    major = Math.Abs(yye - elliptarc.CenterPoint.Y);
                }
                elliptarc.RatioMinorMajor = minor / major;

                double angle = Math.Atan2((yend - elliptarc.CenterPoint.Y), (xend - elliptarc.CenterPoint.X));
                angle = angle < 0 ? (2 * Math.PI + angle) : angle;
                // The polar angle of each point and the ratio go to
                // LORDERIAUtility.GetEllipticArcAngle, and its result is stored as the parameter.
                elliptarc.StartParam = LORDERIAUtility.GetEllipticArcAngle(angle, elliptarc.RatioMinorMajor);

                angle = Math.Atan2((yart - elliptarc.CenterPoint.Y), (xart - elliptarc.CenterPoint.X));
                angle = angle < 0 ? (2 * Math.PI + angle) : angle;
                elliptarc.EndParam = LORDERIAUtility.GetEllipticArcAngle(angle, elliptarc.RatioMinorMajor);

            }
        }
        //************************************************************************
        //This function reads the ellipse coordinates and sets the ellipse data.
        //***********************************************************************
        protected void ReadWMFEntityEllipse(ref LORDERIAEntity entity, byte[] buff)
        {
            // The values at offsets 2, 4, 6 and 8 are read into top, left, bottom and right in
            // that order, with both Y values flipped.
            double top = this.YCoordinate(this.ConvertByteValueToInt(buff, 2, 2));
            double left = this.ConvertByteValueToInt(buff, 4, 2);
            double bottom = this.YCoordinate(this.ConvertByteValueToInt(buff, 6, 2));
            double right = this.ConvertByteValueToInt(buff, 8, 2);

            // A circle is chosen when left minus right equals bottom minus top, both signed.
            // Example: with height 200, right 0 and left 100, raw Y 100 and 0 flip to top 100 and
            // bottom 200. Both differences are 100, giving a circle at (50, 150) with radius 50.
            if ((left - right) == (bottom - top))
            {
                entity = iEtyCreate.CreateEntity(EN_EntityType.CIRCLE);
                LORDERIACircle circle = (LORDERIACircle)entity;
                circle.CenterPoint.X = (left + right) / 2;
                circle.CenterPoint.Y = (top + bottom) / 2;
                circle.Radius = Math.Abs(circle.CenterPoint.X - right);
                // The circle also fills the ellipse fields: a major axis point at its radius on X,
                // ratio 1 and a full sweep from 0 to 2π.
                circle.EndMajorPoint.X = circle.Radius;
                circle.EndMajorPoint.Y = 0.0;
                circle.RatioMinorMajor = 1.0;
                circle.StartParam = 0.0;
                circle.EndParam = 2 * Math.PI;
            }
            else
            {
                entity = iEtyCreate.CreateEntity(EN_EntityType.ELLIPSE);
                LORDERIAEllipse ellipse = (LORDERIAEllipse)entity;
                ellipse.CenterPoint.X = (left + right) / 2;
                ellipse.CenterPoint.Y = (top + bottom) / 2;
                // The major axis X is the signed difference of left and the centre, so it keeps
                // its sign.
                ellipse.EndMajorPoint.X = left - ellipse.CenterPoint.X;
                ellipse.EndMajorPoint.Y = 0.0;
                double minor, major;
                // The minor axis is the smaller of the signed half-extents centre Y minus top and
                // left minus centre X. Example: left 200, right 0, top 150 and bottom 250 give
                // centre (100, 200) and differences 50 and 100, so the ratio is 0.5.
                if (ellipse.CenterPoint.Y - top < left - ellipse.CenterPoint.X)
                {
                    minor = ellipse.CenterPoint.Y - top;
                    major = left - ellipse.CenterPoint.X;
                }
                else
                {
                    minor = left - ellipse.CenterPoint.X;
                    major = ellipse.CenterPoint.Y - top;
                }

                ellipse.RatioMinorMajor = minor / major;

                ellipse.StartParam = 0.0;
                ellipse.EndParam = 2 * Math.PI;
            }
        }
        
        //************************************************************************
        //This function sets the rectangle points.
        //***********************************************************************
        protected void ReadWMFEntityRectangle(ref LORDERIAEntity entity, byte[] buff)
        {
            LORDERIAPolyLine polyline = (LORDERIAPolyLine)entity;
            double top = this.YCoordinate(this.ConvertByteValueToInt(buff, 2, 2));
            double left = this.ConvertByteValueToInt(buff, 4, 2);
            double bottom = this.YCoordinate(this.ConvertByteValueToInt(buff, 6, 2));
            double right = this.ConvertByteValueToInt(buff, 8, 2);
            // Four vertices go around in order: right-bottom, left-bottom, left-top and right-top.
            // The first vertex is not repeated.
            polyline.VerticesAray.Add(new LORDERIAVertex(right, bottom));
            polyline.VerticesAray.Add(new LORDERIAVertex(left, bottom));
            polyline.VerticesAray.Add(new LORDERIAVertex(left, top));
            polyline.VerticesAray.Add(new LORDERIAVertex(right, top));
            polyline.Flag = 1;
        }

        //************************************************************************
        //This function reads a pie record, adds its arc and sets the polyline
        //joining the arc ends through the center.
        //***********************************************************************
        protected void ReadWMFEntityPie(ref LORDERIAEntity entity, byte[] buff)
        {
            LORDERIAEntity entarc = null;
            // The arc reader builds the arc from the same bytes. The arc is added here at once, so
            // it lands in the document before the polyline that ReadWMFRecords adds after this
            // returns.
            ReadWMFEntityArc(ref entarc, buff);
            if (entarc != null)
            {
                entarc.LayerName = layerName;
                base.iEtyCreate.AddToList(ref entarc);
            }

            // The same eight values are read again to place the polyline.
            double yart = this.YCoordinate(this.ConvertByteValueToInt(buff, 2, 2));
            double xart = this.ConvertByteValueToInt(buff, 4, 2);
            double yend = this.YCoordinate(this.ConvertByteValueToInt(buff, 6, 2));
            double xend = this.ConvertByteValueToInt(buff, 8, 2);

            double yye = this.YCoordinate(this.ConvertByteValueToInt(buff, 10, 2));
            double xxe = this.ConvertByteValueToInt(buff, 12, 2);
            double yys = this.YCoordinate(this.ConvertByteValueToInt(buff, 14, 2));
            double xxs = this.ConvertByteValueToInt(buff, 16, 2);

            entity = iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
            LORDERIAPolyLine polyline = (LORDERIAPolyLine)entity;
            // The polyline runs from the point at offsets 8/6 to the box centre, which is also the
            // arc's centre, and on to the point at 4/2.
            polyline.VerticesAray.Add(new LORDERIAVertex(xend, yend));
            polyline.VerticesAray.Add(new LORDERIAVertex((xxe + xxs) / 2, (yys + yye) / 2));
            polyline.VerticesAray.Add(new LORDERIAVertex(xart, yart));

        }
        //************************************************************************
        //This function reads a chord record, adds its arc and sets the polyline
        //joining the arc ends.
        //***********************************************************************
        protected void ReadWMFEntityChord(ref LORDERIAEntity entity, byte[] buff)
        {
            LORDERIAEntity entarc = null;
            ReadWMFEntityArc(ref entarc, buff);
            if (entarc != null)
            {
                entarc.LayerName = layerName;
                base.iEtyCreate.AddToList(ref entarc);
            }

            double yart = this.YCoordinate(this.ConvertByteValueToInt(buff, 2, 2));
            double xart = this.ConvertByteValueToInt(buff, 4, 2);
            double yend = this.YCoordinate(this.ConvertByteValueToInt(buff, 6, 2));
            double xend = this.ConvertByteValueToInt(buff, 8, 2);

            // The returned two-point polyline joins the points at offsets 8/6 and 4/2 directly,
            // while the arc was already added above.
            entity = iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
            LORDERIAPolyLine polyline = (LORDERIAPolyLine)entity;
            polyline.VerticesAray.Add(new LORDERIAVertex(xend, yend));
            polyline.VerticesAray.Add(new LORDERIAVertex(xart, yart));
        }
        //************************************************************************
        //This function reads a font record and creates the matching text style.
        //***********************************************************************
        protected void ReadWMFEntityStyle(byte[] buff)
        {
            // Holds the face name copied from offset 20 of the record.
            char[] cPtr = new char[32];
            int i = 20;
            int j = 0;

            this.etyStyle = (LORDERIAStyle)iEtyCreate.CreateEntity(EN_OtherObjectType.STYLE);
            this.createFontIndirect = new CreateFontIndirect();

            // The counter increments before use, so the first font record's style is TXTSTYLE1.
            this.etyStyle.StyleName = "TXTSTYLE" + Convert.ToString(this.numOfTxtBlocks = this.numOfTxtBlocks + 1);

            createFontIndirect.Height = this.ConvertByteValueToInt(buff, 2, 2);
            createFontIndirect.Width = this.ConvertByteValueToInt(buff, 4, 2);
            // Escapement and orientation are kept as absolute values divided by 10, e.g. 900
            // becomes 90, and the text readers use the escapement as rotation.
            createFontIndirect.Escapement = Math.Abs(this.ConvertByteValueToInt(buff, 6, 2)) / 10.0;
            createFontIndirect.Orientation = Math.Abs(this.ConvertByteValueToInt(buff, 8, 2)) / 10.0;
            createFontIndirect.Weight = this.ConvertByteValueToInt(buff, 10, 2);
            // Bytes 12 to 19 are single-byte flags and codes, copied as they stand.
            createFontIndirect.Italic = buff[12];
            createFontIndirect.Underline = buff[13];
            createFontIndirect.StikeOut = buff[14];
            createFontIndirect.IfCharSet = buff[15];
            createFontIndirect.OutPrecision = buff[16];
            createFontIndirect.ClipPrecision = buff[17];
            createFontIndirect.Quality = buff[18];
            createFontIndirect.PitchAndFamily = buff[19];

            // A negative height is made positive, e.g. -12 becomes 12, before it is scaled below.
            createFontIndirect.Height = createFontIndirect.Height < 0 ? -1 * createFontIndirect.Height : createFontIndirect.Height;

            // The first byte is copied unconditionally, then copying goes on while the next byte
            // is non-zero. Each byte becomes one char.
            do
            {
                cPtr[j++] = (char)buff[i++];
            } while (buff[i] != 0);

            cPtr[j] = '\0';
            string str = new string(cPtr, 0, j);

            /* font creation - include all possible font styles */
            FontStyle fontStyle = FontStyle.Regular;
            if (createFontIndirect.Italic != 0) { fontStyle |= FontStyle.Italic; }
            // Bold is set only for a weight of exactly 700. Italic, underline and strikeout are
            // set for any non-zero byte.
            if (createFontIndirect.Weight == 700) { fontStyle |= FontStyle.Bold; }
            if (createFontIndirect.Underline != 0) { fontStyle |= FontStyle.Underline; }
            if (createFontIndirect.StikeOut != 0) { fontStyle |= FontStyle.Strikeout; }
            if (str == "System") { str = "Arial"; }

            // TTFUtil resolves the font file from the name and style flags, and the result becomes
            // the style's primary font name.
            string ttfFileName = TTFUtil.GetTTFFile(str, fontStyle);

            // The height is scaled by the per-font factor from TTFUtil. Text records copy this
            // scaled value as their TextHeight.
            this.createFontIndirect.Height = (TTFUtil.AItoDXFScaler(str) *
                this.createFontIndirect.Height);
            this.etyStyle.PrimaryFontName = ttfFileName;

            if (etyStyle != null)
            {
                // The style is added to the document right away, so it exists before any text that
                // names it.
                base.iEtyCreate.AddToList(ref etyStyle);
            }
        }
        //************************************************************************
        //This function reads an extended text record and sets the text data.
        //***********************************************************************
        protected void ReadWMFEntityText(ref LORDERIAEntity entity, byte[] buff)
        {
            // Offsets: 2 is y, 4 is x, 6 is the string length, 8 is the options word, and the
            // string starts at 10, or at 18 after the rectangle that the opaque and clipped
            // options (2 and 4) add.
            int len = Math.Abs(this.ConvertByteValueToInt(buff, 6, 2));
            int start = (this.ConvertByteValueToInt(buff, 8, 2) & 6) != 0 ? 18 : 10;
            // Each byte becomes one char, with no code-page conversion. Example: length 5 with
            // options 0 reads bytes 10 to 14.
            char[] text = new char[len];
            LORDERIAText txt = (LORDERIAText)entity;

            // Text takes the style and font of the latest font record, when one has been read.
            if (this.etyStyle != null)
            {
                txt.TextStyle = this.etyStyle.StyleName;
            }
            // Rotation comes from the escapement in degrees and height from the scaled font
            // height; both are 0 if no font record has been read yet.
            txt.RotAngle = this.createFontIndirect.Escapement;
            txt.FirstAllignPt.X = this.ConvertByteValueToInt(buff, 4, 2);
            txt.FirstAllignPt.Y = this.YCoordinate(this.ConvertByteValueToInt(buff, 2, 2));
            txt.TextHeight = this.createFontIndirect.Height;

            for (int i = 0; i < len; i++)
            {
                text[i] = (char)buff[start + i];
            }
            txt.TextString = new String(text);
        }

        //************************************************************************
        //This function reads a text record and sets the text data.
        //***********************************************************************
        protected void ReadWMFEntityTextout(ref LORDERIAEntity entity, byte[] buff)
        {

            // The length sits at offset 2 and the string starts at 4. The position sits at the end
            // of the body, so it is read backwards from buff.Length. Example: in a 12-byte body
            // with a 3-character string, the text fills bytes 4 to 6, Y sits at 8 and X at 10.
            int len = Math.Abs(this.ConvertByteValueToInt(buff, 2, 2));
            char[] text = new char[len];
            LORDERIAText txt = (LORDERIAText)entity;

            if (this.etyStyle != null)
            {
                txt.TextStyle = this.etyStyle.StyleName;
            }
            txt.RotAngle = this.createFontIndirect.Escapement;

            int buffLen = buff.Length;
            txt.FirstAllignPt.X = this.ConvertByteValueToInt(buff, buffLen - 2, 2);
            txt.FirstAllignPt.Y = this.YCoordinate(this.ConvertByteValueToInt(buff, buffLen - 4, 2));
            txt.TextHeight = this.createFontIndirect.Height;
            for (int i = 0; i < len; i++)
            {
                text[i] = (char)buff[4 + i];
            }
            txt.TextString = new String(text);
        }
        //************************************************************************
        //This function reads a rounded rectangle record and sets its corner arcs
        //and edges.
        //***********************************************************************
        protected void ReadWMFEntityRoundRect(ref LORDERIAEntity entity, byte[] buff)
        {
            
            // Nothing is added to the document here. Four elliptical arcs and four lines go into
            // the polyline's EntityList, and ReadWMFRecords adds the polyline itself.
            ETLLWPolyLine polyline = (ETLLWPolyLine)entity;
            LORDERIAEntity entity1 = this.iEtyCreate.CreateEntity(EN_EntityType.ELLIPTICALARC);
            LORDERIAEllipse eptArc = (LORDERIAEllipse)entity1;
            // Offsets 12, 10, 8 and 6 are read into right, top, left and bottom, with both Y
            // values flipped. The values at offsets 4 and 2 are halved into width and length; for
            // example, 20 and 10 become 10 and 5.
            double right = this.ConvertByteValueToInt(buff, 12, 2);
            double top = this.YCoordinate(this.ConvertByteValueToInt(buff, 10, 2));
            double left = this.ConvertByteValueToInt(buff, 8, 2);
            double bottom = this.YCoordinate(this.ConvertByteValueToInt(buff, 6, 2));

            double width = this.ConvertByteValueToInt(buff, 4, 2) / 2.0;
            double length = this.ConvertByteValueToInt(buff, 2, 2) / 2.0;

            //create corner arcs and edges
            LORDERIAPointEx pt = new LORDERIAPointEx(left - width, top - length);
            // Each corner arc gets length as minor and width as major through SetEllipticalArc.
            // Each sweeps one quarter, in turn 0 to π/2, π/2 to π, π to 3π/2 and 3π/2 to 0, with a
            // line added after each.
            this.SetEllipticalArc(ref eptArc, pt, length, width, 0, Math.PI / 2);
            polyline.EntityList.Add(eptArc);

            // The lines come from the LORDERIALine constructor, while the arcs are created through
            // iEtyCreate.
            LORDERIALine etyLine = new LORDERIALine(left - width, top, right + width, top);
            polyline.EntityList.Add(etyLine);

            entity1 = this.iEtyCreate.CreateEntity(EN_EntityType.ELLIPTICALARC);
            LORDERIAEllipse eptArc1 = (LORDERIAEllipse)entity1;
            pt = new LORDERIAPointEx(right + width, top - length);
            this.SetEllipticalArc(ref eptArc1, pt, length, width, Math.PI / 2, Math.PI);
            polyline.EntityList.Add(eptArc1);

            etyLine = new LORDERIALine(right, top - length, right, bottom + length);
            polyline.EntityList.Add(etyLine);

            LORDERIAEntity entity2 = this.iEtyCreate.CreateEntity(EN_EntityType.ELLIPTICALARC);
            LORDERIAEllipse eptArc2 = (LORDERIAEllipse)entity2;
            pt = new LORDERIAPointEx(right + width, bottom + length);
            this.SetEllipticalArc(ref eptArc2, pt, length, width, Math.PI, 3 * Math.PI / 2);
            polyline.EntityList.Add(eptArc2);

            etyLine = new LORDERIALine(right + width, bottom, left - width, bottom);
            polyline.EntityList.Add(etyLine);

            LORDERIAEntity entity3 = this.iEtyCreate.CreateEntity(EN_EntityType.ELLIPTICALARC);
            LORDERIAEllipse eptArc3 = (LORDERIAEllipse)entity3;
            pt = new LORDERIAPointEx(left - width, bottom + length);
            this.SetEllipticalArc(ref eptArc3, pt, length, width, 3 * Math.PI / 2, 0);
            polyline.EntityList.Add(eptArc3);

            etyLine = new LORDERIALine(left, bottom + length, left, top - length);
            polyline.EntityList.Add(etyLine);

        }
        //************************************
        //This function sets the elliptical arc or an ellipse with points.
        protected void SetEllipticalArc(ref LORDERIAEllipse etyEllipticalArc, LORDERIAPointEx centerPoint,
            double minor, double major, double startAngle, double endAngle)
        {
            // The major axis always lies along X at distance major. The ratio is minor over major,
            // e.g. 5 and 10 give 0.5, and the angles are stored unchanged as the parameters.
            etyEllipticalArc.CenterPoint.X = centerPoint.X;
            etyEllipticalArc.CenterPoint.Y = centerPoint.Y;

            etyEllipticalArc.EndMajorPoint.X = major;
            etyEllipticalArc.EndMajorPoint.Y = 0;

            etyEllipticalArc.RatioMinorMajor = minor / major;

            etyEllipticalArc.StartParam = startAngle;
            etyEllipticalArc.EndParam = endAngle;
        }

        //************************************************************************
        //This function reads a poly-polygon record and adds one closed polyline
        //for each of its polygons.
        //************************************************************************
        protected void ReadWMFEntityPolyPolygon(byte[] buff)
        {
            // The polygon count sits at offset 2, followed by one 16-bit point count per polygon
            // from offset 4. The points of all polygons follow, packed one after another.
            int npoly = this.ConvertByteValueToInt(buff, 2, 2);
            // uin is the offset of the first point, just past the count table: 2 polygons give 2 *
            // 2 + 4 = 8.
            int uin = npoly * 2 + 4;
            LORDERIAEntity entity;
            // here polylines are there written in in the wmf record and stored in our vector entities
            for (int i = 4; i < npoly * 2 + 4; i = i + 2)
            {
                entity = this.iEtyCreate.CreateEntity(EN_EntityType.POLYLINE);
                LORDERIAPolyLine polyline = (LORDERIAPolyLine)entity;
                int no = this.ConvertByteValueToInt(buff, i, 2);
                // Each polygon reads its count of 4-byte X,Y pairs from uin. Example: counts 3 and
                // 4 read bytes 8 to 19, then uin moves to 20 and bytes 20 to 35 are read.
                for (int j = uin; j < no * 4 + uin; j = j + 4)
                {
                    double x = this.ConvertByteValueToInt(buff, j, 2);
                    double y = this.YCoordinate(this.ConvertByteValueToInt(buff, j + 2, 2));
                    polyline.VerticesAray.Add(new LORDERIAVertex(x, y));
                }
                polyline.Flag = 1;
                uin = no * 4 + uin;
                if (polyline != null)
                {
                    entity.LayerName = layerName;
                    // Each polygon is added here with the layer name, so this record returns no
                    // entity to the loop.
                    base.iEtyCreate.AddToList(ref entity);
                }
            }
        }

        //************************************************************************
        //This function reads the metafile records based on type of the file.
        //Loads the Windows Meta file into internal data structures
        //This function reads the Standard Metafile, Placeable MetaFile or
        //Aldus Clipboard Metafile information before starting to read the WMF
        //records and call the respective WMF record read member functions.
        //***********************************************************************
        protected override bool ReadFile(string fileName)
        {
            
            bool bSuccess = false;
            // Returns false without touching any document when there is no iEtyCreate.
            if (base.iEtyCreate == null)
            {
                return bSuccess;
            }
            // The document is cleared before the file name is checked. An empty name or a failed
            // clear ends with false and no stream opened.
            bool cleardata = base.iEtyCreate.ClearDocument();
            try
            {
                if (!(fileName == "" || cleardata == false))
                {
                    // A stream left from an earlier read is closed before the new one is opened.
                    if (fileStreamReader != null)
                    {
                        fileStreamReader.Close();
                    }
                    // A missing file returns false without reading anything.
                    if (File.Exists(fileName))
                    {
                        fileStreamReader = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                        var lorderiaHeader = base.iEtyCreate.GetHeader();
                        // The import file name is recorded on the header before any record is
                        // read.
                        lorderiaHeader.ImportFileName = fileName;
                        this.ReadWMFFile();
                        // ReadComplete closes the stream and finishes the document even when
                        // reading stopped early at a record that does not fit; a record that
                        // throws ends in the catch below, and the read reports failure.
                        this.ReadComplete();
                        bSuccess = true;
                    }
                    else
                    {
                        bSuccess = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from opening the file or reading the header and records land here.
                // The stream is closed and the read reports false.
                Console.WriteLine("WMFReader.Read(string fName) : " + ex.Message);
                if (fileStreamReader != null)
                {
                    fileStreamReader.Close();
                }
                bSuccess = false;
            }
            return bSuccess;
        }
        protected override bool ReadFile(System.IO.StreamReader fileStream)
        {
            // Reading from a StreamReader always reports failure; only the file-name overload
            // converts a file.
            return false;
        }

        /// <summary>
        /// Holds the latest font record's values. Height is positive and scaled, Escapement and
        /// Orientation are in tenths divided by 10, and the byte fields are copied raw. As a
        /// struct, its default before any font record has every field at 0.
        /// </summary>
        public struct CreateFontIndirect                 //the typedef CreateFontIndirect.
        {
            public double Height, Width, Escapement, Orientation, Weight;
            public byte Italic, Underline, StikeOut, IfCharSet, OutPrecision, ClipPrecision, Quality, PitchAndFamily;
        };

    }// end of class
} // end of namespace
