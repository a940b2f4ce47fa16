/*
 * Converts a Windows metafile record stream into document shapes. ReadWmfFile loops over the
 * records, reading each record's size and bytes, dispatching on its function code, and adding any
 * returned shape to the first layer after moving and scaling it. Records that create pens,
 * brushes, fonts, palettes and regions store GraphicObject entries in an object table whose freed
 * slots are reused, and select records copy those entries back into the current drawing state.
 * Mapping-mode, window and viewport records update the scale and offset applied to every later
 * shape, and save/restore records push and pop snapshots of that state. Text whose font is missing
 * is queued and handed to a font substitution processor once the file has been read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Text;
using Ixtador.Framework.Native;
using Ixtador.Framework.Util;

namespace Ixtador.Conversion.Files.Readers.Mwm
{
    /// <summary>
    /// Holds the whole drawing state of one metafile pass in its fields, so one instance reads one
    /// stream once; record readers both read and change these fields, and their effect depends on
    /// the order of records in the file.
    /// </summary>
    internal sealed class WmfReader : MwmReader
    {
        /// <summary>
        /// Target document; only its first layer receives shapes, and reading is skipped entirely
        /// when it is null.
        /// </summary>
        private ShapeDocument document;
        /// <summary>
        /// Pen position used as the start of the next LineTo; set by MoveTo and advanced to each
        /// LineTo end point.
        /// </summary>
        private IxtadorPoint currentPosition = new IxtadorPoint();
        /// <summary>
        /// Window origin in file units; its negated value, times the current scale, becomes part of
        /// xMove and yMove.
        /// </summary>
        private IxtadorPoint windowOrg;
        private IxtadorPoint recentMoveToPosition = new IxtadorPoint();
        /// <summary>
        /// Viewport extent as [x, y], starting at the drawing size passed to the constructor, so a
        /// file that sets only the window extent is scaled to fill that size.
        /// </summary>
        private float[] viewportExt;
        /// <summary>
        /// Window extent as [x, y], starting at 1 by 1 so the scale division in
        /// SetUnitConversionFactors has a non-zero divisor before any extent record arrives.
        /// </summary>
        private float[] windowExt;
        private IxtadorPoint viewportOrg;
        /// <summary>
        /// Currently selected font; null until the first font record, and ReadTextout returns no
        /// shape while it is null.
        /// </summary>
        private CreateFontIndirect createFontIndirect;
        /// <summary>
        /// Set when a font's orientation converts to exactly π/2 and cleared when it is zero; it
        /// picks which branch ReadSetTextAlign takes.
        /// </summary>
        private bool verticalText;
        /// <summary>
        /// Cleared only when a text-align record in the horizontal branch carries TaNoUpdateCP;
        /// while set, every text output applies the stored alignment.
        /// </summary>
        private bool considerAlignment;
        /// <summary>
        /// Raised by each text-align record and cleared by the next text output, so one align
        /// record affects at least the following text shape.
        /// </summary>
        private bool alignedTextFound;
        /// <summary>
        /// Marks the current pen as not drawing (null style or pure white); shapes drawn with it
        /// get the ReadOnly, Edit and XorOutput flags.
        /// </summary>
        private bool invisiblePen;
        private bool invisibleBrush;
        /// <summary>
        /// Marks the current brush as filling; while set, shapes added by the main loop lose those
        /// three flags again, and invisible-pen shapes are drawn black.
        /// </summary>
        private bool filledPolygon;
        /// <summary>
        /// Font names already probed, split by result so FileConversionUtil.IsFontExist runs at
        /// most once per face name.
        /// </summary>
        private IList<string> availableFonts = new List<string>();
        private IList<string> unavailableFonts = new List<string>();
        /// <summary>
        /// Text shapes whose font was not found; they get an empty text now and are passed to a
        /// FontSubstitution processor at the end of the file.
        /// </summary>
        private IList<UnprocessedText> unprocessTextList = new List<UnprocessedText>();
        /// <summary>
        /// Saved drawing states; stackCount tracks how many are in use and must stay equal to the
        /// list's length.
        /// </summary>
        private List<State> stateStack = new List<State>();
        /// <summary>
        /// Metafile object table indexed by slot; creation records fill the lowest freed slot from
        /// indexPool first, otherwise append.
        /// </summary>
        private List<GraphicObject> objectTable = new List<GraphicObject>();
        private List<int> indexPool = new List<int>();
        private TextVerticalAlign verticalAlign;
        private TextHorizontalAlign horizontalAlign;

        /// <summary>
        /// Pen width already multiplied by xScale as it was when the pen was created.
        /// </summary>
        private float penWidth = 0;
        private int penColor = System.Drawing.Color.Black.ToArgb();
        /// <summary>
        /// Extra spacing from the last text-character-extra record, copied into every character's
        /// HorizontalCharGap.
        /// </summary>
        private int interCharacterGap = 0;
        private int stackCount = 0;

        /// <summary>
        /// Factors applied to every shape after it is read; the default 1/96 is replaced by the map
        /// mode or the extents, and a value whose square is below 1e-8 is reset to 1.
        /// </summary>
        private float xScale;
        private float yScale;
        /// <summary>
        /// Offsets applied to every shape before scaling, recomputed whenever an origin, the
        /// extents or the scale change.
        /// </summary>
        private float xMove = 0;
        private float yMove = 0;
        private const float Pi = (float)Math.PI;

        public WmfReader(
            BinaryReader reader,
            ShapeDocument shapeDocument,
            float heightOfDrawing,
            float widthOfDrawing)
        {
            // The reader starts in text mapping mode with a top-to-bottom Y axis, which holds
            // until a set-map-mode record arrives.
            this.MapModeOfFile = MapMode.MMText;
            this.YAxisOrientation = YAxisOrientation.TopToBottom;
            this.HeightOfDrawing = heightOfDrawing;

            // Viewport extent starts at the drawing's width and height, so anisotropic or
            // isotropic files map their window onto that size.
            this.viewportExt = new float[] { widthOfDrawing, heightOfDrawing };
            this.windowExt = new float[] { 1.0f, 1.0f };
            this.windowOrg = new IxtadorPoint();
            this.viewportOrg = new IxtadorPoint();
            this.verticalAlign = TextVerticalAlign.VaTop;
            this.horizontalAlign = TextHorizontalAlign.HaLeft;

            this.penColor = System.Drawing.Color.Black.ToArgb();
            this.Reader = reader;
            this.document = shapeDocument;
            // Same scale as the MMText branch of ReadSetMapMode, matching the default map mode set
            // above.
            this.xScale = 1.0f / 96.0f;
            this.yScale = 1.0f / 96.0f;
        }

        /// <summary>
        /// To get the unavailable fonts list.
        /// </summary>
        private void subsText_FontSubstituting(object sender, FontsSubstituteEventArgs eventArgs)
        {
            // Forwards the FontSubstitution processor's event to this reader's own
            // OnUnavailableFontsSubstituting, so listeners of the reader learn which fonts were
            // replaced.
            this.OnUnavailableFontsSubstituting(eventArgs);
        }

        /// <summary>
        /// To read the Wmf file.
        /// </summary>
        public void ReadWmfFile()
        {
            // With no document there is nowhere to put shapes, so the stream is left untouched.
            if (this.document != null)
            {
                this.ReadWmfFileContent();
            }
        }

        /// <summary>
        /// To Read the Wmf File Content.
        /// </summary>
        private void ReadWmfFileContent()
        {
            // Each record starts with a 4-byte size counted in 16-bit words, which includes the
            // size field itself.
            byte[] lengthOfRecord = new byte[4];
            bool endFile = false;
            int shapecount = 0;
            // A missing reader context means the loop can't be canceled and runs until end-of-file
            // or a bad record.
            while (this.FileReaderContext == null || !this.FileReaderContext.IsCanceled)
            {
                if (!this.ReadRecordBytes(lengthOfRecord))
                {
                    break;
                }
                int length = 0;
                length = ConvertByteValueToInt(lengthOfRecord, 0, 4);
                // Converts the word count into the number of bytes still to read after the 4-byte
                // size field; for example a size of 3 words gives (3 - 2) * 2 = 2 bytes, which
                // holds only the function code.
                long recordSize = ((long)length - 2) * 2;
                // Fewer than 2 bytes leaves no room for the function code, and a size over
                // int.MaxValue can't be allocated as an array, so either ends the read.
                if (recordSize < 2 || recordSize > int.MaxValue)
                {
                    break;
                }

                Stream baseStream = this.Reader.BaseStream;
                // On a seekable stream a record claiming more bytes than remain stops the read
                // before the buffer is allocated.
                if (baseStream.CanSeek && recordSize > baseStream.Length - baseStream.Position)
                {
                    break;
                }

                byte[] buffer = new byte[recordSize];
                if (!this.ReadRecordBytes(buffer))
                {
                    break;
                }

                // The first two bytes of every buffer are the record function code; all parameters
                // start at offset 2, which is why every reader below indexes from 2.
                if (ConvertByteValueToInt(buffer, 0, 2) != (int)WindowsMetafile.MetaEof)
                {
                    IxtadorShape shape = this.ReadWmfRecords(buffer);
                    if (shape != null)
                    {
                        // The offset is applied before the scale, so the offset itself is
                        // multiplied by xScale and yScale along with the coordinates.
                        if (this.xMove != 0 || this.yMove != 0)
                        {
                            shape.Move(this.xMove, this.yMove);
                        }

                        if (this.xScale != 1f || this.yScale != 1f)
                        {
                            shape.Scale(this.xScale, this.yScale);
                        }

                        // Resets the top-level shape's thickness to zero, overriding the pen width
                        // the record reader assigned.
                        shape.Thickness = 0.0f;
                        this.document.LayerList[0].ShapeList.Add(shape);
                        shapecount++;

                        // Filled shapes drop the flags that an invisible pen added, and an
                        // invisible pen's outline is recolored black so the filled area stays
                        // visible.
                        if (this.filledPolygon == true)
                        {
                            shape.ShapeFlag &= ~(IxtadorShapeFlags.ReadOnly | IxtadorShapeFlags.Edit | IxtadorShapeFlags.XorOutput);
                            if (this.invisiblePen == true)
                            {
                                shape.Color = System.Drawing.Color.Black.ToArgb();
                            }
                        }
                    }
                }
                else
                {
                    endFile = true;
                }

                if (endFile == true)
                {
                    break;
                }
            }

            // Runs only when some text was deferred because its font was missing; the processor
            // receives the unavailable-font list and the deferred texts together.
            if (this.unprocessTextList.Count > 0)
            {
                FontSubstitution fontsSubs = new FontSubstitution(
                    this.unavailableFonts, this.unprocessTextList);
                fontsSubs.FontSubstituting += new EventHandler<FontsSubstituteEventArgs>(subsText_FontSubstituting);
                this.Processors.Add(fontsSubs);
            }
        }

        /// <summary>
        /// To fill the given array from the file; returns false when the file ends first.
        /// </summary>
        private bool ReadRecordBytes(byte[] target)
        {
            // Stream reads may return fewer bytes than asked for, so reading repeats until the
            // array is full; a read of zero means the stream ended and the record is incomplete.
            int totalRead = 0;
            while (totalRead < target.Length)
            {
                int read = this.Reader.Read(target, totalRead, target.Length - totalRead);
                if (read <= 0)
                {
                    return false;
                }
                totalRead += read;
            }
            return true;
        }

        /// <summary>
        /// To read the individual Wmf Records.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private IxtadorShape ReadWmfRecords(byte[] buffer)
        {
            IxtadorShape shapeCreated = null;
            // Dispatches on the function code; records that only change state return null, and
            // codes not listed are skipped with the stream already past them.
            switch (ConvertByteValueToInt(buffer, 0, 2))
            {
                case (int)WindowsMetafile.MetaSaveDC:
                    this.ReadSaveDC();
                    break;
                case (int)WindowsMetafile.MetaRestoreDC:
                    this.ReadRestoreDC(buffer);
                    break;
                case (int)WindowsMetafile.MetaCreatePallete:
                    this.ReadCreatePalette();
                    break;
                case (int)WindowsMetafile.MetaSetTextCharacterExtra:
                    this.ReadSetTextCharExtra(buffer);
                    break;
                case (int)WindowsMetafile.MetaSetMapMode:
                    this.ReadSetMapMode(buffer);
                    break;
                case (int)WindowsMetafile.MetaSetBkMode:
                    // The background-mode record's parameters are ignored; only whether the
                    // current brush is visible decides if following shapes count as filled.
                    if (this.invisibleBrush != true)
                    {
                        this.filledPolygon = true;
                    }
                    else
                    {
                        this.filledPolygon = false;
                    }
                    break;
                case (int)WindowsMetafile.MetaCreateRegion2:
                    this.ReadCreateRegion();
                    break;
                case (int)WindowsMetafile.MetaSelectObject:
                    this.ReadSelectObject(buffer);
                    break;
                case (int)WindowsMetafile.MetaSetTextAlign:
                    this.ReadSetTextAlign(buffer);
                    break;
                case (int)WindowsMetafile.MetaDeleteObject:
                    this.ReadDeleteObject(buffer);
                    break;
                case (int)WindowsMetafile.MetaCreateBrushIndirect:
                // Both brush kinds store a plain Brush entry with no fill flag, but still take a
                // table slot so later slot numbers line up.
                case (int)WindowsMetafile.MetaCreateDibPatternBrush:
                    this.ReadCreatePatternBrush();
                    break;
                case (int)WindowsMetafile.MetaSetWindowOrg:
                    this.ReadSetWindowOrg(buffer);
                    break;
                case (int)WindowsMetafile.MetaSetWindowExt:
                    this.ReadSetWindowEXT(buffer);
                    break;
                case (int)WindowsMetafile.MetaSetViewportOrg:
                    this.ReadSetViewportOrg(buffer);
                    break;
                case (int)WindowsMetafile.MetaSetViewportExt:
                    this.ReadSetViewportEXT(buffer);
                    break;
                case (int)WindowsMetafile.MetaLineTo:
                    shapeCreated = this.ReadLineTo(buffer);
                    break;
                case (int)WindowsMetafile.MetaMoveTo:
                    this.ReadMoveTo(buffer);
                    break;
                case (int)WindowsMetafile.MetaCreatePenIndirect:
                    this.ReadCreatePenIndirect(buffer);
                    break;
                case (int)WindowsMetafile.MetaCreateFontIndirect:
                    this.ReadCreateFontIndirect(buffer);
                    break;
                case (int)WindowsMetafile.MetaCreateBrushIndirect2:
                    this.ReadCreateBrushIndirect(buffer);
                    break;
                case (int)WindowsMetafile.MetaPolygon:
                    shapeCreated = this.ReadShapePolygon(buffer);
                    break;
                case (int)WindowsMetafile.MetaPolyline:
                    shapeCreated = this.ReadShapePolyline(buffer);
                    break;
                case (int)WindowsMetafile.MetaScaleViewportExtent:
                    this.ReadScaleViewportExt(buffer);
                    break;
                case (int)WindowsMetafile.MetaScaleWindowExtent:
                    this.ReadScaleWindowExt(buffer);
                    break;
                case (int)WindowsMetafile.MetaTextout:
                    shapeCreated = this.ReadTextout(buffer);
                    break;
                case (int)WindowsMetafile.MetaRectangle:
                    shapeCreated = this.ReadWmfShapeRectangle(buffer);
                    break;
                case (int)WindowsMetafile.MetaEllipse:
                    shapeCreated = this.ReadShapeEllipse(buffer);
                    break;
                case (int)WindowsMetafile.MetaCreateRegion:
                    this.ReadCreateRegion();
                    break;
                case (int)WindowsMetafile.MetaCreateRoundRectangle:
                    shapeCreated = this.ReadShapeRoundRect(buffer);
                    break;
                case (int)WindowsMetafile.MetaPoly:
                    shapeCreated = this.ReadShapePolyPolygon(buffer);
                    break;
                case (int)WindowsMetafile.MetaArc:
                    shapeCreated = this.ReadShapeArc(buffer);
                    break;
                case (int)WindowsMetafile.MetaPie:
                    shapeCreated = this.ReadShapePie(buffer);
                    break;
                case (int)WindowsMetafile.MetaExtTextOut:
                    shapeCreated = this.ReadExtTextOut(buffer);
                    break;
                case (int)WindowsMetafile.MetaChord:
                    shapeCreated = this.ReadShapeChord(buffer);
                    break;
                default:
                    break;
            }
            return shapeCreated;
        }

        /// <summary>
        /// To Read the creation of Create Pen Indirect record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadCreatePenIndirect(byte[] buffer)
        {
            // The pen style word sits at offset 2, followed by the width at offset 4 and the color
            // bytes at offsets 8 to 10.
            PenStyle penStyle = (PenStyle)ConvertByteValueToInt
                (buffer, 2, 2);
            // styleList holds only PsCosmetic, styleList2 the end caps found, styleList3 the joins
            // found and styleList1 the line styles found; PsCosmetic is appended to the last three
            // so each group may also contribute nothing else.
            List<PenStyle> styleList = new List<PenStyle>();
            List<PenStyle> styleList1 = new List<PenStyle>();
            List<PenStyle> styleList2 = new List<PenStyle>();
            List<PenStyle> styleList3 = new List<PenStyle>();
            bool found = false;

            styleList.Add(PenStyle.PsCosmetic);

            if ((penStyle & PenStyle.PsEndCapFlat) == PenStyle.PsEndCapFlat)
            {
                styleList2.Add(PenStyle.PsEndCapFlat);
            }

            if ((penStyle & PenStyle.PsEndCapSquare) == PenStyle.PsEndCapSquare)
            {
                styleList2.Add(PenStyle.PsEndCapSquare);
            }

            if ((penStyle & PenStyle.PsJoinMitter) == PenStyle.PsJoinMitter)
            {
                styleList3.Add(PenStyle.PsJoinMitter);
            }

            if ((penStyle & PenStyle.PsJoinBevel) == PenStyle.PsJoinBevel)
            {
                styleList3.Add(PenStyle.PsJoinBevel);
            }

            if ((penStyle & PenStyle.PsDash) == PenStyle.PsDash)
            {
                styleList1.Add(PenStyle.PsDash);
            }

            if ((penStyle & PenStyle.PsDashDot) == PenStyle.PsDashDot)
            {
                styleList1.Add(PenStyle.PsDashDot);
            }

            if ((penStyle & PenStyle.PsDashDotDot) == PenStyle.PsDashDotDot)
            {
                styleList1.Add(PenStyle.PsDashDotDot);
            }

            if ((penStyle & PenStyle.PsDot) == PenStyle.PsDot)
            {
                styleList1.Add(PenStyle.PsDot);
            }

            if ((penStyle & PenStyle.PsNull) == PenStyle.PsNull)
            {
                styleList1.Add(PenStyle.PsNull);
            }

            if ((penStyle & PenStyle.PsInsideFrame) == PenStyle.PsInsideFrame)
            {
                styleList1.Add(PenStyle.PsInsideFrame);
            }

            if ((penStyle & PenStyle.PsUserStyle) == PenStyle.PsUserStyle)
            {
                styleList1.Add(PenStyle.PsUserStyle);
            }

            if ((penStyle & PenStyle.PsAlternate) == PenStyle.PsAlternate)
            {
                styleList1.Add(PenStyle.PsAlternate);
            }

            styleList1.Add(PenStyle.PsCosmetic);
            styleList2.Add(PenStyle.PsCosmetic);
            styleList3.Add(PenStyle.PsCosmetic);
            // Searches for the first combination of one entry from each list whose bitwise OR
            // equals the whole style word; only a match updates invisiblePen, which becomes true
            // when the line-style entry is PsNull. With no match invisiblePen keeps its previous
            // value.
            for (int index = 0; index < styleList.Count; index++)
            {
                for (int index2 = 0; index2 < styleList2.Count; index2++)
                {
                    for (int index3 = 0; index3 < styleList3.Count; index3++)
                    {
                        for (int index4 = 0; index4 < styleList1.Count; index4++)
                        {
                            if (((int)styleList[index] | (int)styleList2[index2] | (int)styleList3[index3] | (int)styleList1[index4]) == (int)penStyle)
                            {
                                if (styleList1[index4] == PenStyle.PsNull)
                                {
                                    this.invisiblePen = true;
                                }
                                else
                                { 
                                    this.invisiblePen = false;
                                }
                                found = true;
                                break;
                            }
                        }
                        if (found == true)
                        {
                            break;
                        }
                    }
                    if (found == true)
                    {
                        break;
                    }
                }
                if (found == true)
                {
                    break;
                }
            }
            
            this.penWidth = ConvertByteValueToInt
                   (buffer, 4, 2);//Width
            // The width is scaled by the xScale in force when the pen record is read, not when the
            // pen is selected.
            this.penWidth = this.penWidth * this.xScale;
            int red = ConvertByteValueToInt
                   (buffer, 8, 1);//Red
            int green = ConvertByteValueToInt
                   (buffer, 9, 1);//Green
            int blue = ConvertByteValueToInt
                   (buffer, 10, 1);//Blue
            // Creating the pen also makes it current at once: penColor and penWidth change here
            // before any select record.
            this.penColor = Color.FromArgb(red, green, blue).ToArgb();

            // A pure white pen is treated like a null pen, even when the style search set
            // invisiblePen to false.
            if (red == 255 && green == 255 && blue == 255)
            {
                this.invisiblePen = true;
            }
            this.AddGraphicObjectToList(new GraphicObject
            {
                TypeOfObject = ObjectType.Pen,
                PenWidth = this.penWidth,
                PenColor = this.penColor,
                InvisiblePen = this.invisiblePen
            });
        }

        /// <summary>
        /// To Read the Move to Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadMoveTo(byte[] buffer)
        {
            // The record stores Y at offset 2 before X at offset 4; only Y passes through
            // YCoordinate, and X is kept as read.
            this.currentPosition.Y = this.YCoordinate
                    (ConvertByteValueToInt(buffer, 2, 2));
            this.currentPosition.X = (float)ConvertByteValueToInt
                    (buffer, 4, 2);

            this.recentMoveToPosition.Y = this.currentPosition.Y;
            this.recentMoveToPosition.X = this.currentPosition.X;
        }

        /// <summary>
        /// To Read the Line to Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private IxtadorLine ReadLineTo(byte[] buffer)
        {
            // Draws from the stored current position, so a MoveTo or an earlier LineTo must
            // precede it for the start point to be meaningful.
            IxtadorLine shapeLine = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            shapeLine.StartPoint.X = this.currentPosition.X;
            shapeLine.StartPoint.Y = this.currentPosition.Y;
            shapeLine.EndPoint.X = (float)ConvertByteValueToInt(buffer, 4, 2);
            shapeLine.EndPoint.Y = this.YCoordinate(ConvertByteValueToInt(buffer, 2, 2));

            // The end point becomes the new current position, so consecutive LineTo records form a
            // connected chain.
            this.currentPosition.X = shapeLine.EndPoint.X;
            this.currentPosition.Y = shapeLine.EndPoint.Y;
            
            shapeLine.Color = this.penColor;
            shapeLine.Thickness = this.penWidth;

            if (this.invisiblePen == true)
            {
                shapeLine.ShapeFlag = (IxtadorShapeFlags.ReadOnly | IxtadorShapeFlags.Edit | IxtadorShapeFlags.XorOutput);
            }
            return shapeLine;
        }

        /// <summary>
        /// To Read the Polyline Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private IxtadorPolyline ReadShapePolyline(byte[] buffer)
        {
            IxtadorPolyline shapePolyLine = 
                (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            // The vertex count at offset 2 is followed by 4-byte points, X then Y. The loop bound
            // count*4 is inclusive: for 3 vertices index takes 4, 8 and 12, and the last point
            // ends at byte 16.
            int totalVertices = ConvertByteValueToInt(buffer, 2, 2);
            for (int index = 4; index <= (totalVertices * 4); index += 4)
            {
                float xCoordinate = ConvertByteValueToInt(buffer, index, 2);
                float yCoordinate = this.YCoordinate(ConvertByteValueToInt(buffer, index + 2, 2));
                shapePolyLine.Vertices.Add(new IxtadorPoint(xCoordinate, yCoordinate));
            }

            shapePolyLine.Color = this.penColor;
            shapePolyLine.Thickness = this.penWidth;

            if (this.invisiblePen == true)
            {
                shapePolyLine.ShapeFlag = (IxtadorShapeFlags.ReadOnly | IxtadorShapeFlags.Edit | IxtadorShapeFlags.XorOutput);
            }
            return shapePolyLine;
        }

        /// <summary>
        /// To Read the Rectangle Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private IxtadorPolyline ReadWmfShapeRectangle(byte[] buffer)
        {
            // The rectangle is built as a closed four-vertex polyline rather than a dedicated
            // rectangle shape, so it shares the polyline manipulator.
            IxtadorPolyline shapeRect = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            shapeRect.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.IxtadorPolyline);
            // Reads Y at offset 2 as ltY, X at offset 4 as rbX, Y at offset 6 as rbY and X at
            // offset 8 as ltX; the vertices below pair these values as read.
            float ltY = this.YCoordinate(ConvertByteValueToInt(buffer, 2, 2)); //Top
            float rbX = ConvertByteValueToInt(buffer, 4, 2); //Right
            float rbY = this.YCoordinate(ConvertByteValueToInt(buffer, 6, 2)); //Bottom
            float ltX = ConvertByteValueToInt(buffer, 8, 2); //Left
            
            // Vertices run (ltX, rbY), (rbX, rbY), (rbX, ltY), (ltX, ltY), and Closed joins the
            // last back to the first.
            shapeRect.Vertices.Add(new IxtadorPoint(ltX, rbY));
            shapeRect.Vertices.Add(new IxtadorPoint(rbX, rbY));
            shapeRect.Vertices.Add(new IxtadorPoint(rbX, ltY));
            shapeRect.Vertices.Add(new IxtadorPoint(ltX, ltY));
            shapeRect.Closed = true;

            shapeRect.Color = this.penColor;
            shapeRect.Thickness = this.penWidth;
            if (this.invisiblePen == true)
            {
                shapeRect.ShapeFlag = (IxtadorShapeFlags.ReadOnly | IxtadorShapeFlags.Edit | IxtadorShapeFlags.XorOutput);
            }
            return shapeRect;
        }

        /// <summary>
        /// To Read the Shape Round Rect Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private IxtadorPath ReadShapeRoundRect(byte[] buffer)
        {
            IxtadorPath roundRectangle = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
            // The value at offset 12 is used as the X of the left side: the left corners are
            // centered at height + minor and the left edge line sits at X = height.
            float height = ConvertByteValueToInt(buffer, 12, 2);//Height
            float bottom = this.YCoordinate(ConvertByteValueToInt(buffer, 10, 2));//Top
            float right = ConvertByteValueToInt(buffer, 8, 2);//Right
            float top = this.YCoordinate(ConvertByteValueToInt(buffer, 6, 2));//Bottom
            // The corner radii are halved from the record values: minor is half the value at
            // offset 4 and offsets corners in X, major is half the value at offset 2 and offsets
            // them in Y.
            float minor = (float)(ConvertByteValueToInt(buffer, 4, 2) / 2.0);//Width
            float major = (float)(ConvertByteValueToInt(buffer, 2, 2) / 2.0);//Height

            // First corner is centered inset by minor and major from (right, bottom); for right =
            // 100 and minor = 10 the center X is 90, and with the value at offset 12 being 0 the
            // left corners are centered at X = 10.
            IxtadorPoint centerPoint = new IxtadorPoint(right - minor, bottom - major);
            // SetEllipticalArc uses its third argument as MajorLength and second / third as the
            // ratio, so here the X radius becomes the major length and the Y radius sets the
            // ratio; each corner sweeps one quarter turn.
            IxtadorEllipticalArc arc1 = this.SetEllipticalArc(centerPoint, (float)major, (float)minor, 0, (float)Math.PI / 2);
            // The path starts at (right, bottom - major), the point where the first quarter arc
            // begins at angle 0.
            IxtadorPoint startPoint = new IxtadorPoint(centerPoint.X + minor, bottom - major);

            roundRectangle.StartPointOfPath = startPoint.Clone();
            roundRectangle.SubpathList.Add(new EllipticalArcSubpath(arc1));

            IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            line.StartPoint.X = right - minor;
            line.StartPoint.Y = bottom;
            line.EndPoint.X = height + minor;
            line.EndPoint.Y = bottom;
            PolylineSubpath pslineSubpath = new PolylineSubpath();
            pslineSubpath.SetShape(line);
            roundRectangle.SubpathList.Add(pslineSubpath);

            // The remaining three corners follow at angles π/2 to π, π to 3π/2 and 3π/2 to 2π,
            // with a straight edge between each pair, so the subpaths go around the rectangle in
            // order.
            centerPoint = new IxtadorPoint(height + minor, bottom - major);
            arc1 = this.SetEllipticalArc(centerPoint, (float)major, (float)minor, (float)Math.PI / 2, Pi);
            roundRectangle.SubpathList.Add(new EllipticalArcSubpath(arc1));

            line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            line.StartPoint.X = height;
            line.StartPoint.Y = bottom - major;
            line.EndPoint.X = height;
            line.EndPoint.Y = top + major;
            pslineSubpath = new PolylineSubpath();
            pslineSubpath.SetShape(line);
            roundRectangle.SubpathList.Add(pslineSubpath);

            centerPoint = new IxtadorPoint(height + minor, top + major);
            arc1 = this.SetEllipticalArc(centerPoint, (float)major, (float)minor, Pi, (float)((3 * Math.PI) / 2.0));
            roundRectangle.SubpathList.Add(new EllipticalArcSubpath(arc1));

            line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            line.StartPoint.X = height + minor;
            line.StartPoint.Y = top;
            line.EndPoint.X = right - minor;
            line.EndPoint.Y = top;
            pslineSubpath = new PolylineSubpath();
            pslineSubpath.SetShape(line);
            roundRectangle.SubpathList.Add(pslineSubpath);

            centerPoint = new IxtadorPoint(right - minor, top + major);
            arc1 = this.SetEllipticalArc(centerPoint, (float)major, (float)minor, (float)((3 * Math.PI) / 2.0), (float)(2.0 * Math.PI));
            roundRectangle.SubpathList.Add(new EllipticalArcSubpath(arc1));

            line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.Line);
            line.StartPoint.X = right;
            line.StartPoint.Y = top + major;
            line.EndPoint.X = right;
            line.EndPoint.Y = bottom - major;
            pslineSubpath = new PolylineSubpath();
            pslineSubpath.SetShape(line);
            roundRectangle.SubpathList.Add(pslineSubpath);

            // Closed links the last edge back to the path's start point.
            roundRectangle.Closed = true;
            roundRectangle.Color = this.penColor;
            roundRectangle.Thickness = this.penWidth;

            if (this.invisiblePen == true)
            {
                roundRectangle.ShapeFlag = (IxtadorShapeFlags.ReadOnly | IxtadorShapeFlags.Edit | IxtadorShapeFlags.XorOutput);
            }
            return roundRectangle;
        }

        /// <summary>
        /// To Read the Shape polygon record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private IxtadorPolyline ReadShapePolygon(byte[] buffer)
        {
            // Same point layout as ReadShapePolyline; the only difference is that the result is
            // closed.
            int totalVertices = ConvertByteValueToInt(buffer, 2, 2);
            IxtadorPolyline shapePoly = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            for (int index = 4; index <= (totalVertices * 4); index += 4)
            {
                float xCoordinate = ConvertByteValueToInt(buffer, index, 2);
                float yCoordinate = this.YCoordinate(ConvertByteValueToInt(buffer, index + 2, 2));
                shapePoly.Vertices.Add(new IxtadorPoint(xCoordinate, yCoordinate));
            }

            shapePoly.Closed = true;
            shapePoly.Color = this.penColor;
            shapePoly.Thickness = this.penWidth;

            if (this.invisiblePen == true)
            {
                shapePoly.ShapeFlag = (IxtadorShapeFlags.ReadOnly | IxtadorShapeFlags.Edit | IxtadorShapeFlags.XorOutput);
            }
            return shapePoly;
        }

        /// <summary>
        /// To Read the ShapePolyPolygon Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private IxtadorShape ReadShapePolyPolygon(byte[] buffer)
        {
            IxtadorGroup groupShape = null;
            // Polygon count at offset 2; only when there are two or more is a group created to
            // hold them.
            int totalPolygon = ConvertByteValueToInt(buffer, 2, 2);
            if (totalPolygon > 1)
            {
                groupShape = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.Group);
            }

            // The per-polygon vertex counts occupy two bytes each from offset 4, and the points
            // start right after them. For 2 polygons with 3 and 4 vertices the counts are at 4 and
            // 6, the first polygon reads bytes 8 to 19 and the second 20 to 35.
            int vertexGathering = totalPolygon * 2 + 4;
            for (int index = 4; index < (totalPolygon * 2 + 4); index += 2)
            {
                IxtadorPolyline shapePolyline = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
                int vertices = ConvertByteValueToInt(buffer, index, 2);
                for (int index1 = vertexGathering; index1 < (vertices * 4 + vertexGathering); index1 += 4)
                {
                    float xCoordinate = ConvertByteValueToInt(buffer, index1, 2);
                    float yCoordinate = this.YCoordinate(ConvertByteValueToInt(buffer, index1 + 2, 2));
                    shapePolyline.Vertices.Add(new IxtadorPoint(xCoordinate, yCoordinate));
                }
                shapePolyline.Closed = true;
                // Advances the point cursor past this polygon's points so the next polygon starts
                // where this one ended.
                vertexGathering = (vertices * 4) + vertexGathering;
                shapePolyline.Color = this.penColor;
                shapePolyline.Thickness = this.penWidth;

                // With a single polygon, the polyline is returned on its own and the flags are
                // applied to it instead of to a group.
                if (groupShape == null)
                {
                    if (this.invisiblePen == true)
                    {
                        shapePolyline.ShapeFlag = (IxtadorShapeFlags.ReadOnly | IxtadorShapeFlags.Edit | IxtadorShapeFlags.XorOutput);
                    }
                    return shapePolyline;
                }
                groupShape.ShapeList.Add(shapePolyline);
            }
            // For a group only the group shape gets the invisible-pen flags; its member polylines
            // keep the flags they were created with.
            if (this.invisiblePen == true)
            {
                groupShape.ShapeFlag = (IxtadorShapeFlags.ReadOnly | IxtadorShapeFlags.Edit | IxtadorShapeFlags.XorOutput);
            }
            return groupShape;
        }

        /// <summary>
        /// To Read the Arc Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private IxtadorEllipticalArc ReadShapeArc(byte[] buffer)
        {
            IxtadorPoint startPoint = new IxtadorPoint();
            IxtadorPoint endPoint = new IxtadorPoint();
            IxtadorEllipticalArc ellipseArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);

            // Layout is end point at offsets 2 and 4, start point at 6 and 8, then Y at 10 and 14
            // and X at 12 and 16 for the bounding box, each Y before its X.
            endPoint.Y = this.YCoordinate(ConvertByteValueToInt(buffer, 2, 2));
            endPoint.X = (float)ConvertByteValueToInt(buffer, 4, 2);

            startPoint.Y = this.YCoordinate(ConvertByteValueToInt(buffer, 6, 2));
            startPoint.X = (float)ConvertByteValueToInt(buffer, 8, 2);
            float top = this.YCoordinate(ConvertByteValueToInt(buffer, 10, 2));
            float right = ConvertByteValueToInt(buffer, 12, 2);
            float bottom = this.YCoordinate(ConvertByteValueToInt(buffer, 14, 2));
            float left = ConvertByteValueToInt(buffer, 16, 2);

            // A box whose width equals its absolute height is treated as a circle; the width is
            // not made absolute, so right must exceed left for this branch.
            if (right - left == Math.Abs(bottom - top))
            {
                ellipseArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.IxtadorArccm);
                ellipseArc.CenterPoint.X = (left + right) / 2f;
                ellipseArc.CenterPoint.Y = (bottom + top) / 2f;
                ellipseArc.MajorLength = Math.Abs(right - ellipseArc.CenterPoint.X);
                ellipseArc.RatioMinorMajor = 1;
                ellipseArc.AxisAngle = 0;

                // Atan2 gives an angle in (-π, π]; adding 2π to negatives moves it into [0, 2π).
                float startAngle = (float)Math.Atan2((double)(startPoint.Y - ellipseArc.CenterPoint.Y), (double)(startPoint.X - ellipseArc.CenterPoint.X));
                startAngle = startAngle < 0 ? (float)(2 * Math.PI) + startAngle : startAngle;
                ellipseArc.StartAngle = startAngle;
                startAngle = (float)Math.Atan2((double)(endPoint.Y - ellipseArc.CenterPoint.Y), (double)(endPoint.X - ellipseArc.CenterPoint.X));

                startAngle = startAngle < 0 ? (float)(2 * System.Math.PI) + startAngle : startAngle;
                // The sweep runs from start to end; a negative difference gets 2π added so the arc
                // always goes the positive way. For a start of π/2 and an end of 0 the sweep
                // becomes 3π/2.
                ellipseArc.SweepAngle = startAngle - ellipseArc.StartAngle;
                if (ellipseArc.SweepAngle < 0)
                {
                    ellipseArc.SweepAngle += 2.0f * (float)System.Math.PI;
                }
            }
            else
            {
                ellipseArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.IxtadorArc);
                ellipseArc.CenterPoint.X = (right + left) / 2f;
                ellipseArc.CenterPoint.Y = (top + bottom) / 2f;
                ellipseArc.AxisAngle = 0;

                float minor, major;
                // The smaller half-axis becomes the minor length so RatioMinorMajor stays at or
                // below 1, whichever direction is wider.
                if (Math.Abs(top - ellipseArc.CenterPoint.Y) < Math.Abs(right - ellipseArc.CenterPoint.X))
                {
                    minor = Math.Abs(top - ellipseArc.CenterPoint.Y);
                    major = Math.Abs(right - ellipseArc.CenterPoint.X);
                }
                else
                {
                    minor = Math.Abs(right - ellipseArc.CenterPoint.X);
                    major = Math.Abs(top - ellipseArc.CenterPoint.Y);
                }
                ellipseArc.MajorLength = major;
                ellipseArc.RatioMinorMajor = minor / major;

                float angle = (float)System.Math.Atan2((double)(startPoint.Y - ellipseArc.CenterPoint.Y),
                     (double)(startPoint.X - ellipseArc.CenterPoint.X));
                angle = angle < 0 ? (float)(2 * System.Math.PI) + angle : angle;
                // For a true ellipse the ray angle toward each point is converted by
                // GetEllipticArcAngle into the angle the arc parameter uses, so the arc ends where
                // the rays cross the ellipse.
                ellipseArc.StartAngle = GetEllipticArcAngle(angle, ellipseArc.RatioMinorMajor);

                angle = (float)System.Math.Atan2((double)(endPoint.Y - ellipseArc.CenterPoint.Y),
                    (double)(endPoint.X - ellipseArc.CenterPoint.X));
                angle = angle < 0 ? (float)(2 * System.Math.PI) + angle : angle;
                ellipseArc.SweepAngle = GetEllipticArcAngle(angle,
                    ellipseArc.RatioMinorMajor) - ellipseArc.StartAngle;
                if (ellipseArc.SweepAngle < 0)
                {
                    ellipseArc.SweepAngle += 2.0f * (float)System.Math.PI;
                }
            }
            ellipseArc.Color = this.penColor;
            ellipseArc.Thickness = this.penWidth;
            if (this.invisiblePen == true)
            {
                ellipseArc.ShapeFlag = (IxtadorShapeFlags.ReadOnly | IxtadorShapeFlags.Edit | IxtadorShapeFlags.XorOutput);
            }
            return ellipseArc;
        }

        /// <summary>
        /// To Read the Ellipse Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private IxtadorEllipticalArc ReadShapeEllipse(byte[] buffer)
        {
            IxtadorEllipticalArc ellipseShape = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            // The bounding box is read as Y at offset 2, X at 4, Y at 6 and X at 8.
            float bottom = this.YCoordinate(ConvertByteValueToInt(buffer, 2, 2));
            float right = ConvertByteValueToInt(buffer, 4, 2);
            float top = this.YCoordinate(ConvertByteValueToInt(buffer, 6, 2));
            float left = ConvertByteValueToInt(buffer, 8, 2);

            // A box as wide as it is tall becomes a full circle with ratio 1; otherwise the larger
            // half-axis is the major length and the sweep still covers 2π.
            if (right - left == Math.Abs(top - bottom))
            {
                ellipseShape.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.IxtadorArcIsometric);
                ellipseShape.CenterPoint.X = (right + left) / 2f;
                ellipseShape.CenterPoint.Y = (bottom + top) / 2f;
                ellipseShape.MajorLength = Math.Abs(ellipseShape.CenterPoint.X - left);
                ellipseShape.RatioMinorMajor = 1;
                ellipseShape.StartAngle = 0;
                ellipseShape.SweepAngle = 2 * (float)System.Math.PI;
                ellipseShape.AxisAngle = 0;
            }
            else
            {
                ellipseShape.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.IxtadorArcIsometricAggregation);
                ellipseShape.CenterPoint.X = (right + left) / 2f;
                ellipseShape.CenterPoint.Y = (bottom + top) / 2f;
                ellipseShape.AxisAngle = 0;

                float minor, major;
                if (Math.Abs(ellipseShape.CenterPoint.Y - bottom) < Math.Abs(right - ellipseShape.CenterPoint.X))
                {
                    minor = Math.Abs(ellipseShape.CenterPoint.Y - bottom);
                    major = Math.Abs(right - ellipseShape.CenterPoint.X);
                }
                else
                {
                    minor = Math.Abs(right - ellipseShape.CenterPoint.X);
                    major = Math.Abs(ellipseShape.CenterPoint.Y - bottom);
                }
                ellipseShape.MajorLength = major;
                ellipseShape.RatioMinorMajor = minor / major;

                ellipseShape.StartAngle = 0;
                ellipseShape.SweepAngle = 2 * (float)System.Math.PI;
            }

            ellipseShape.Color = this.penColor;
            ellipseShape.Thickness = this.penWidth;
            if (this.invisiblePen == true)
            {
                ellipseShape.ShapeFlag = (IxtadorShapeFlags.ReadOnly | IxtadorShapeFlags.Edit | IxtadorShapeFlags.XorOutput);
            }
            return ellipseShape;
        }

        /// <summary>
        /// To Read the Pie shape Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private IxtadorPath ReadShapePie(byte[] buffer)
        {
            IxtadorPoint startPoint = new IxtadorPoint();
            IxtadorPoint endPoint = new IxtadorPoint();
            IxtadorPath pieShape = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
            // ReadShapeArc parses the same buffer, so the arc already carries color, thickness and
            // invisible-pen flags before it becomes a subpath.
            IxtadorEllipticalArc ellipseArc = this.ReadShapeArc(buffer);
            endPoint.Y = this.YCoordinate(ConvertByteValueToInt(buffer, 2, 2));
            endPoint.X = (float)ConvertByteValueToInt(buffer, 4, 2);
            startPoint.Y = this.YCoordinate(ConvertByteValueToInt(buffer, 6, 2));
            startPoint.X = (float)ConvertByteValueToInt(buffer, 8, 2);

            float top = this.YCoordinate(ConvertByteValueToInt(buffer, 10, 2));
            float right = ConvertByteValueToInt(buffer, 12, 2);
            float bottom = this.YCoordinate(ConvertByteValueToInt(buffer, 14, 2));
            float left = ConvertByteValueToInt(buffer, 16, 2);

            // The straight part runs from the arc's end point through the box center to its start
            // point, closing the wedge.
            IxtadorPolyline shapeLine = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            shapeLine.Vertices.Add(new IxtadorPoint(endPoint.X, endPoint.Y));
            shapeLine.Vertices.Add(new IxtadorPoint((right + left) / 2f, (bottom + top) / 2f));
            shapeLine.Vertices.Add(new IxtadorPoint(startPoint.X, startPoint.Y));

            pieShape.StartPointOfPath = startPoint.Clone();
            pieShape.SubpathList.Add(new EllipticalArcSubpath(ellipseArc));
            pieShape.SubpathList.Add(new PolylineSubpath(shapeLine));
            pieShape.Closed = true;
            pieShape.Color = this.penColor;
            pieShape.Thickness = this.penWidth;

            if (this.invisiblePen == true)
            {
                pieShape.ShapeFlag = (IxtadorShapeFlags.ReadOnly | IxtadorShapeFlags.Edit | IxtadorShapeFlags.XorOutput);
            }
            return pieShape;
        }

        /// <summary>
        /// To Read the Chord Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private IxtadorPath ReadShapeChord(byte[] buffer)
        {
            IxtadorPath chordShape = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.Path);
            IxtadorPoint startPoint = new IxtadorPoint();
            IxtadorPoint endPoint = new IxtadorPoint();
            // The arc is read from the same buffer and the chord line joins the same start and end
            // points, making a closed segment.
            IxtadorEllipticalArc ellipseArc = this.ReadShapeArc(buffer);
            startPoint.Y = this.YCoordinate(ConvertByteValueToInt(buffer, 6, 2));
            startPoint.X = (float)ConvertByteValueToInt(buffer, 8, 2);
            endPoint.Y = this.YCoordinate(ConvertByteValueToInt(buffer, 2, 2));
            endPoint.X = (float)ConvertByteValueToInt(buffer, 4, 2);

            chordShape.StartPointOfPath = startPoint.Clone();
            IxtadorPolyline shapeLine = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.Polyline);
            shapeLine.Vertices.Add(new IxtadorPoint(startPoint.X, startPoint.Y));
            shapeLine.Vertices.Add(new IxtadorPoint(endPoint.X, endPoint.Y));
            chordShape.SubpathList.Add(new EllipticalArcSubpath(ellipseArc));
            chordShape.SubpathList.Add(new PolylineSubpath(shapeLine));
            chordShape.Closed = true;
            chordShape.Color = this.penColor;
            chordShape.Thickness = this.penWidth;
            if (this.invisiblePen == true)
            {
                chordShape.ShapeFlag = (IxtadorShapeFlags.ReadOnly | IxtadorShapeFlags.Edit | IxtadorShapeFlags.XorOutput);
            }
            return chordShape;
        }

        /// <summary>
        /// To Read the Create Font Indirect.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadCreateFontIndirect(byte[] buffer)
        {
            // The face name is copied into this array one byte per char, starting at offset 20.
            char[] bufferFont = new char[32];
            int readRecords = 20;
            int indexFont = 0;
            this.createFontIndirect = new CreateFontIndirect();
            this.createFontIndirect.Height = ConvertByteValueToInt(buffer, 2, 2);
            this.createFontIndirect.Width = ConvertByteValueToInt(buffer, 4, 2);
            // Escapement and orientation are stored in tenths of a degree; the absolute value is
            // taken and converted to radians, so 900 or -900 becomes π/2.
            this.createFontIndirect.Escapement = ((float)Math.Abs(ConvertByteValueToInt(buffer, 6, 2)) / 10) * (float)Math.PI / 180;
            this.createFontIndirect.Orientation = ((float)Math.Abs(ConvertByteValueToInt(buffer, 8, 2)) / 10) * (float)Math.PI / 180;
            // Only exact zero or exact π/2 change verticalText; any other orientation leaves the
            // previous setting in place.
            if (this.createFontIndirect.Orientation == 0)
            {
                this.verticalText = false;
            }
            else if (this.createFontIndirect.Orientation == (float)(Math.PI / 2.0))
            {
                this.verticalText = true;
            }
            this.createFontIndirect.Weight = ConvertByteValueToInt(buffer, 10, 2);
            this.createFontIndirect.Italic = buffer[12];
            this.createFontIndirect.Underline = buffer[13];
            this.createFontIndirect.StrikeOut = buffer[14];
            this.createFontIndirect.IfCharSet = buffer[15];
            this.createFontIndirect.OutPrecision = buffer[16];
            this.createFontIndirect.ClipPrecision = buffer[17];
            this.createFontIndirect.Quality = buffer[18];
            this.createFontIndirect.PitchAndFamily = buffer[19];
            // Height is made positive, so negative and positive heights in the record give the
            // same size.
            this.createFontIndirect.Height = this.createFontIndirect.Height < 0
                    ? -1 * this.createFontIndirect.Height : this.createFontIndirect.Height;
            // The do-while copies at least one byte before testing for the terminating zero, so
            // the name ends at the first zero byte after offset 20.
            do
            {
                bufferFont[indexFont++] = (char)buffer[readRecords];
                readRecords++;
            }
            while (buffer[readRecords] != 0);

            bufferFont[indexFont] = '\0';

            string fontFaceName = new string(bufferFont, 0, indexFont);
            // The face name System is replaced by Arial before any use, so both the availability
            // check and the text output see Arial.
            if (fontFaceName.Equals("System"))
            {
                fontFaceName = "Arial";
            }
            this.createFontIndirect.FontFaceName = fontFaceName;
            FontStyle fontTypefaceStyle = FontStyle.Regular;
            if (this.createFontIndirect.Italic != 0)
            {
                fontTypefaceStyle |= FontStyle.Italic;
            }

            // Bold is set only for a weight of exactly 700; every other weight is treated as
            // regular.
            if (this.createFontIndirect.Weight == 700)
            {
                fontTypefaceStyle |= FontStyle.Bold;
            }

            if (this.createFontIndirect.Underline != 0)
            {
                fontTypefaceStyle |= FontStyle.Underline;
            }

            if (this.createFontIndirect.StrikeOut != 0)
            {
                fontTypefaceStyle |= FontStyle.Strikeout;
            }
            this.createFontIndirect.TextFontStyle = fontTypefaceStyle;

            // The height is passed through FileConversionUtil.MapAndGetTextHeight with the face
            // name, after making it positive.
            this.createFontIndirect.Height = FileConversionUtil.MapAndGetTextHeight(
                fontFaceName, this.createFontIndirect.Height);

            // The new font also becomes current at once, as createFontIndirect was replaced above
            // before the object was stored.
            this.AddGraphicObjectToList(new GraphicObject
            {
                TypeOfObject = ObjectType.Font,
                FontDetatils = this.createFontIndirect
            });
        }

        /// <summary>
        /// To Read the Set Text Char Extra Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadSetTextCharExtra(byte[] buffer)
        {
            // Takes effect on text read after this record, since ProcessText copies the value into
            // each character.
            this.interCharacterGap = ConvertByteValueToInt(buffer, 2, 2);
        }

        /// <summary>
        /// To Read the Set Text Align Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadSetTextAlign(byte[] buffer)
        {
            bool right = false;
            bool center = false;
            bool bottom = false;
            bool baseline = false;
            bool found = false;
            List<byte> horzAlign = new List<byte>();
            List<byte> vertAlign = new List<byte>();
            // Raising this here makes the next text output apply the alignment, whether or not a
            // pair below matches.
            this.alignedTextFound = true;
            int fwOpts = ConvertByteValueToInt(buffer, 2, 2);
            // Both branches build the same candidate lists; only the horizontal-text branch also
            // updates considerAlignment.
            if (this.verticalText == true)
            {
                if ((fwOpts & (int)TextAlignValues.TaRight) == (int)TextAlignValues.TaRight)
                {
                    horzAlign.Add((byte)TextAlignValues.TaRight);
                    right = true;
                }

                // Center is a combined mask that includes the TaRight bits, so a right value can
                // add both the right and the center candidate; the exact-match search below picks
                // between them.
                if ((fwOpts & ((int)TextAlignValues.TaCenterX | (int)TextAlignValues.TaRight)) == ((int)TextAlignValues.TaCenterX |
                    (int)TextAlignValues.TaRight))
                {
                    horzAlign.Add((byte)(TextAlignValues.TaCenterX | TextAlignValues.TaRight));
                    center = true;
                }

                // Left is offered only when neither right nor center was found; top is offered on
                // the same rule with bottom and baseline.
                if ((fwOpts & (int)TextAlignValues.TaLeft) == (int)TextAlignValues.TaLeft && right == false && center == false)
                {
                    horzAlign.Add((byte)TextAlignValues.TaLeft);
                }

                if ((fwOpts & (int)TextAlignValues.TaBottom) == (int)TextAlignValues.TaBottom)
                {
                    vertAlign.Add((byte)TextAlignValues.TaBottom);
                    bottom = true;
                }

                if ((fwOpts & (int)TextAlignValues.TaBaseline) == (int)TextAlignValues.TaBaseline)
                {
                    vertAlign.Add((byte)TextAlignValues.TaBaseline);
                    baseline = true;
                }

                if ((fwOpts & (int)TextAlignValues.TaTop) == (int)TextAlignValues.TaTop && bottom == false && baseline == false)
                {
                    vertAlign.Add((byte)TextAlignValues.TaTop);
                }
            }
            else
            {
                if ((fwOpts & (int)TextAlignValues.TaRight) == (int)TextAlignValues.TaRight)
                {
                    horzAlign.Add((byte)TextAlignValues.TaRight);
                    right = true;
                }

                if ((fwOpts & ((int)TextAlignValues.TaCenterX | (int)TextAlignValues.TaRight)) == ((int)TextAlignValues.TaCenterX |
                    (int)TextAlignValues.TaRight))
                {
                    horzAlign.Add((byte)(TextAlignValues.TaCenterX | TextAlignValues.TaRight));
                    center = true;
                }

                if ((fwOpts & (int)TextAlignValues.TaLeft) == (int)TextAlignValues.TaLeft && right == false && center == false)
                {
                    horzAlign.Add((byte)TextAlignValues.TaLeft);
                }

                if ((fwOpts & (int)TextAlignValues.TaBottom) == (int)TextAlignValues.TaBottom)
                {
                    vertAlign.Add((byte)TextAlignValues.TaBottom);
                    bottom = true;
                }

                if ((fwOpts & (int)TextAlignValues.TaBaseline) == (int)TextAlignValues.TaBaseline)
                {
                    vertAlign.Add((byte)TextAlignValues.TaBaseline);
                    baseline = true;
                }

                if ((fwOpts & (int)TextAlignValues.TaTop) == (int)TextAlignValues.TaTop && bottom == false && baseline == false)
                {
                    vertAlign.Add((byte)TextAlignValues.TaTop);
                }

                // A zero option word always enables alignment; otherwise the TaNoUpdateCP bits
                // decide it.
                if (fwOpts != 0 && (fwOpts & (int)TextAlignValues.TaNoUpdateCP) == (int)TextAlignValues.TaNoUpdateCP)
                {
                    this.considerAlignment = false;
                }
                else
                {
                    this.considerAlignment = true;
                }
            }

            // Chooses the first horizontal and vertical candidate pair whose OR equals the whole
            // option word; if none matches exactly, the alignments from an earlier record stay in
            // force.
            for (int index = 0; index < horzAlign.Count; index++)
            {
                for (int index2 = 0; index2 < vertAlign.Count; index2++)
                {
                    if ((horzAlign[index] | vertAlign[index2]) == fwOpts)
                    {
                        switch (horzAlign[index])
                        {
                            case (byte)TextAlignValues.TaLeft:
                                horizontalAlign = TextHorizontalAlign.HaLeft;
                                break;
                            case (byte)TextAlignValues.TaRight:
                                horizontalAlign = TextHorizontalAlign.HaRight;
                                break;
                            case (byte)(TextAlignValues.TaCenterX | TextAlignValues.TaRight):
                                horizontalAlign = TextHorizontalAlign.HaCenter;
                                break;
                        }

                        switch (vertAlign[index2])
                        {
                            case (byte)TextAlignValues.TaTop:
                                verticalAlign = TextVerticalAlign.VaTop;
                                break;
                            case (byte)TextAlignValues.TaBottom:
                                // Bottom maps to VaRightV and baseline to VaCenter; the text
                                // readers move the Y position only for VaTop and VaRightV.
                                verticalAlign = TextVerticalAlign.VaRightV;
                                break;
                            case (byte)TextAlignValues.TaBaseline:
                                verticalAlign = TextVerticalAlign.VaCenter;
                                break;
                        }
                        found = true;
                        break;
                    }
                }
                if (found == true)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// To Read the Textout Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private IxtadorText ReadTextout(byte[] buffer)
        {
            if (this.createFontIndirect == null)
            {
                return null;
            }
            IxtadorText shapeText = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
            // The character count is at offset 2; the absolute value is taken before it sizes the
            // character loop in ProcessText.
            int sizeOfTextString = Math.Abs(ConvertByteValueToInt(buffer, 2, 2));
            int realBuffLen = buffer.Length;

            IxtadorPoint textPos = new IxtadorPoint();
            // Measures a single A with the current font and height through a native text handle,
            // only to get ascent and descent for positioning; the handle is released before the
            // values are used.
            IntPtr textHandle = TextNativeMethods.CreateAndInitializeTextHandle();
            TextNativeMethods.FinishText(textHandle);
            TextNativeMethods.SetDefaults(textHandle);
            TextNativeMethods.SetFontFace(textHandle, this.createFontIndirect.FontFaceName);
            TextNativeMethods.SetFontStyle(textHandle, this.createFontIndirect.TextFontStyle);
            TextNativeMethods.SetTextHeight(textHandle, this.createFontIndirect.Height);
            TextNativeMethods.AppendCharacters(textHandle, "A");
            var charLineGap = TextUtil.GetCharacterLineGaps(textHandle);
            TextNativeMethods.FinishText(textHandle);
            TextNativeMethods.ReleaseTextHandle(textHandle);
            // descent1 is taken from the Ascent field and ascent1 from the negated Decent field,
            // both divided by IntegerScale; the offsets below use them under these names.
            float descent1 = (float)(charLineGap[0].Ascent * 1.0 / TextNativeMethods.IntegerScale);
            float ascent1 = (float)(charLineGap[0].Decent * -1.0 / TextNativeMethods.IntegerScale);
            float topOffset = (float)(descent1);

            shapeText.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.IxtadorText);
            shapeText.TextAngle = this.createFontIndirect.Escapement;
            // Textout keeps its position at the end of the record: X in the last two bytes and Y
            // in the two bytes before it, whatever the text length.
            textPos.X = ConvertByteValueToInt(buffer, realBuffLen - 2, 2);
            // Every text first gets topOffset added to its Y; the VaTop case subtracts topOffset +
            // ascent1 again, leaving Y minus ascent1.
            textPos.Y = this.YCoordinate(ConvertByteValueToInt(buffer, realBuffLen - 4, 2)) + topOffset;

            if (this.alignedTextFound == true || this.considerAlignment == true)
            {
                if (this.verticalAlign == TextVerticalAlign.VaTop)
                {
                    textPos.Y -= topOffset + ascent1;
                }
                else if (this.verticalAlign == TextVerticalAlign.VaRightV)
                {
                    // For VaRightV the position moves down by a quarter of descent1 - ascent1, for
                    // example 0.25 * (0.8 - (-0.2)) = 0.25.
                    textPos.Y += (0.25f * (descent1 - ascent1));
                }

                // Left alignment is left at the text shape's own setting; only right and center
                // are copied onto it.
                if (this.horizontalAlign != TextHorizontalAlign.HaLeft)
                {
                    shapeText.HorizontalAlign = this.horizontalAlign;
                }
                this.alignedTextFound = false;
            }

            shapeText.SetLocation(textPos);
            shapeText.TextBoxHeight = this.createFontIndirect.Height;

            // The text starts at offset 4, right after the length at offset 2; despite its name
            // this constant is passed to ProcessText as the start offset.
            const int textHeight = 4;

            shapeText.Text = this.ProcessText(buffer, sizeOfTextString, textHeight, shapeText);//Real Text
            return shapeText;
        }

        /// <summary>
        /// To Read the ExtTextOut Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private IxtadorText ReadExtTextOut(byte[] buffer)
        {
            IxtadorText shapeText = (IxtadorText)ShapeFactory.CreateShape(IxtadorShapeType.Text);
            // Here Y is at offset 2, X at offset 4, the length at offset 6 and the option word at
            // offset 8, so the text follows at offset 10 or later.
            int sizeOfTextString = Math.Abs(ConvertByteValueToInt(buffer, 6, 2));
            int start = SetTextReadingPosition(ConvertByteValueToInt(buffer, 8, 2));
            IxtadorPoint textPos = new IxtadorPoint();
            IntPtr textHandle = TextNativeMethods.CreateAndInitializeTextHandle();
            TextNativeMethods.FinishText(textHandle);
            TextNativeMethods.SetDefaults(textHandle);
            TextNativeMethods.SetFontFace(textHandle, this.createFontIndirect.FontFaceName);
            TextNativeMethods.SetFontStyle(textHandle, this.createFontIndirect.TextFontStyle);
            TextNativeMethods.SetTextHeight(textHandle, this.createFontIndirect.Height);
            TextNativeMethods.AppendCharacters(textHandle, "A");
            var charLineGap = TextUtil.GetCharacterLineGaps(textHandle);
            TextNativeMethods.FinishText(textHandle);
            TextNativeMethods.ReleaseTextHandle(textHandle);
            // These metrics are divided by 10000 rather than by IntegerScale; the alignment steps
            // after this match those in ReadTextout.
            float descent1 = charLineGap[0].Ascent / 10000.0f;
            float ascent1 = charLineGap[0].Decent / 10000.0f * -1;
            float topOffset = descent1;

            shapeText.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.IxtadorText);
            shapeText.TextAngle = this.createFontIndirect.Escapement;
            textPos.X = ConvertByteValueToInt(buffer, 4, 2);
            textPos.Y = this.YCoordinate(ConvertByteValueToInt(buffer, 2, 2)) + topOffset;

            if (this.alignedTextFound == true || this.considerAlignment == true)
            {
                if (this.verticalAlign == TextVerticalAlign.VaTop)
                {
                    textPos.Y -= topOffset + ascent1;
                }
                else if (this.verticalAlign == TextVerticalAlign.VaRightV)
                {
                    textPos.Y += (0.25f * (descent1 - ascent1));
                }

                if (this.horizontalAlign != TextHorizontalAlign.HaLeft)
                {
                    shapeText.HorizontalAlign = this.horizontalAlign;
                }
                this.alignedTextFound = false;
            }

            shapeText.SetLocation(textPos);
            shapeText.TextBoxHeight = this.createFontIndirect.Height;
            shapeText.Text = this.ProcessText(buffer, sizeOfTextString, start, shapeText);//Real Text
            return shapeText;
        }

        /// <summary>
        /// To Read the Set Window EXT Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadSetWindowEXT(byte[] buffer)
        {
            // The record stores Y at offset 2 before X at offset 4; the array is kept as [x, y],
            // so the order is swapped here.
            this.windowExt[0] = ConvertByteValueToInt(buffer, 4, 2);
            this.windowExt[1] = ConvertByteValueToInt(buffer, 2, 2);
            this.SetUnitConversionFactors();
        }

        /// <summary>
        /// To Read the Set Viewport EXT Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadSetViewportEXT(byte[] buffer)
        {
            this.viewportExt[0] = ConvertByteValueToInt(buffer, 4, 2);
            this.viewportExt[1] = ConvertByteValueToInt(buffer, 2, 2);
            this.SetUnitConversionFactors();
        }

        /// <summary>
        /// To Read the Scale Viewport Extent Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadScaleViewportExt(byte[] buffer)
        {
            // The four values at offsets 2, 4, 6 and 8 carry the names below; ext[0] is scaled by
            // the values at 8 over 6 and ext[1] by those at 4 over 2.
            int denominatorX = ConvertByteValueToInt(buffer, 2, 2);
            int decimalX = ConvertByteValueToInt(buffer, 4, 2);
            int denominatorY = ConvertByteValueToInt(buffer, 6, 2);
            int decimalY = ConvertByteValueToInt(buffer, 8, 2);

            // A zero divisor leaves that axis unchanged. Example: an extent of 200 with 3 at
            // offset 8 and 2 at offset 6 becomes 200 * 3 / 2 = 300.
            if (denominatorY != 0)
            {
                this.viewportExt[0] = (this.viewportExt[0] * decimalY) / denominatorY;
            }

            if (denominatorX != 0)
            {
                this.viewportExt[1] = (this.viewportExt[1] * decimalX) / denominatorX;
            }
            this.SetUnitConversionFactors();
        }

        /// <summary>
        /// To Read the Scale Window Extent Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadScaleWindowExt(byte[] buffer)
        {
            int denominatorX = ConvertByteValueToInt(buffer, 2, 2);
            int decimalX = ConvertByteValueToInt(buffer, 4, 2);
            int denominatorY = ConvertByteValueToInt(buffer, 6, 2);
            int decimalY = ConvertByteValueToInt(buffer, 8, 2);

            if (denominatorY != 0)
            {
                this.windowExt[0] = (this.windowExt[0] * decimalY) / denominatorY;
            }

            if (denominatorX != 0)
            {
                this.windowExt[1] = (this.windowExt[1] * decimalX) / denominatorX;
            }
            this.SetUnitConversionFactors();
        }

        /// <summary>
        /// To Read the Set Window Org Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadSetWindowOrg(byte[] buffer)
        {
            // The offset formula is the same one SetUnitConversionFactors uses: for windowOrg.X =
            // 100, xScale = 1/96 and viewportOrg.X = 0, xMove is -100/96, about -1.04.
            this.windowOrg.X = (float)ConvertByteValueToInt(buffer, 4, 2);
            this.windowOrg.Y = (float)ConvertByteValueToInt(buffer, 2, 2);
            // The viewport origin is divided by 96 and is not multiplied by xScale, while the
            // window origin is multiplied by the scale in force at this moment.
            this.xMove = (float)((-1 * this.windowOrg.X) * this.xScale) + (float)(this.viewportOrg.X / 96.0);
            this.yMove = (float)((-1 * this.windowOrg.Y) * this.yScale) + (float)(this.viewportOrg.Y / 96.0);
        }

        /// <summary>
        /// To Read the Set Viewport Org Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadSetViewportOrg(byte[] buffer)
        {
            this.viewportOrg.X = (float)(ConvertByteValueToInt(buffer, 4, 2));
            this.viewportOrg.Y = (float)(ConvertByteValueToInt(buffer, 2, 2));
            this.xMove = (float)((-1 * this.windowOrg.X) * this.xScale) + (float)(this.viewportOrg.X / 96.0);
            this.yMove = (float)((-1 * this.windowOrg.Y) * this.yScale) + (float)(this.viewportOrg.Y / 96.0);
        }

        /// <summary>
        /// To Read the Save DC Record.
        /// </summary>
        private void ReadSaveDC()
        {
            // Saves the fill flag, pen, font, offsets and scales; invisiblePen, invisibleBrush,
            // origins, extents and text alignment are not saved and keep their current values
            // across a restore.
            var state = new State
            {
                FilledPolygon = this.filledPolygon,
                PenColor = this.penColor,
                FontDetails = this.createFontIndirect,
                PenWidth = this.penWidth,
                XMove = this.xMove,
                YMove = this.yMove,
                XScale = this.xScale,
                YScale = this.yScale
            };

            this.stateStack.Add(state);

            this.stackCount++;
        }

        /// <summary>
        /// To Read the Restore DC Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadRestoreDC(byte[] buffer)
        {
            // A positive argument is an absolute level and is turned into a relative one: with 3
            // saved states, 1 becomes 1 - 1 - 3 = -3, the oldest state.
            int nSavedDC = ConvertByteValueToInt(buffer, 2, 2);
            if (nSavedDC > 0)
            {
                nSavedDC = nSavedDC - 1 - this.stackCount;
            }
            // Only a negative relative value that does not reach past the bottom of the stack is
            // used; zero and too-deep values leave the state unchanged.
            if (nSavedDC >= 0 || this.stackCount + nSavedDC < 0)
            {
                return;
            }

            int index = this.stackCount;
            this.stackCount += nSavedDC;
            // With 3 saved states and -1, stackCount drops to 2 and stateStack[2], the newest
            // entry, is restored.
            var state = this.stateStack[this.stackCount];
            this.filledPolygon = state.FilledPolygon;
            this.penColor = state.PenColor;
            this.createFontIndirect = state.FontDetails;
            this.penWidth = state.PenWidth;
            this.xMove = state.XMove;
            this.yMove = state.YMove;
            this.xScale = state.XScale;
            this.yScale = state.YScale;

            // Removes as many entries from the top as levels were popped, including the restored
            // one, so the list length matches stackCount again.
            for (int index1 = 0; index1 < Math.Abs(nSavedDC); index1++)
            {
                this.stateStack.RemoveAt(index - 1);
                index--;
            }
        }

        /// <summary>
        /// To Read the Select Object Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadSelectObject(byte[] buffer)
        {
            int slotInTable = ConvertByteValueToInt(buffer, 2, 2);
            // Out-of-range slots are ignored; a slot freed by a delete record still holds its old
            // object until a new object reuses it.
            if (slotInTable < this.objectTable.Count && slotInTable >= 0)
            {
                var grahicsObject = this.objectTable[slotInTable];
                switch (grahicsObject.TypeOfObject)
                {
                    case ObjectType.Pen:
                        this.penColor = grahicsObject.PenColor;
                        this.penWidth = grahicsObject.PenWidth;
                        this.invisiblePen = grahicsObject.InvisiblePen;
                        break;

                    case ObjectType.Font:
                        this.createFontIndirect = grahicsObject.FontDetatils;
                        break;

                    case ObjectType.Brush:
                        // Selecting a brush changes only filledPolygon; invisibleBrush keeps the
                        // value set by the last brush created.
                        this.filledPolygon = grahicsObject.FilledPolygon;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// To Read the Delete Object Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadDeleteObject(byte[] buffer)
        {
            int slotInTable = ConvertByteValueToInt(buffer, 2, 2);
            // The slot is kept sorted so AddGraphicObjectToList always reuses the lowest freed
            // slot first.
            this.indexPool.Add(slotInTable);
            this.indexPool.Sort();
        }

        /// <summary>
        /// To Read the Set Map Mode Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadSetMapMode(byte[] buffer)
        {
            this.MapModeOfFile = (MapMode)ConvertByteValueToInt(buffer, 2, 2);
            // Every mode except anisotropic, isotropic and text switches the Y axis to
            // bottom-to-top.
            this.YAxisOrientation = YAxisOrientation.BottomToTop;
            // Anisotropic and isotropic keep the current scale here; SetUnitConversionFactors
            // replaces it once extents are set.
            if (this.MapModeOfFile == MapMode.MMAnisoTropic)
            {
                this.YAxisOrientation = YAxisOrientation.TopToBottom;
            }
            else if (this.MapModeOfFile == MapMode.MMIsoTropic)
            {
                this.YAxisOrientation = YAxisOrientation.TopToBottom;
            }
            else if (this.MapModeOfFile == MapMode.MmhiEnglish)
            {
                this.xScale = 1.0f / 1000;
                this.yScale = this.xScale;
            }
            else if (this.MapModeOfFile == MapMode.MmhiMetric)
            {
                this.xScale = 0.0003937f;
                this.yScale = this.xScale;
            }
            else if (this.MapModeOfFile == MapMode.MmloEnglish)
            {
                this.xScale = 1.0f / 100;
                this.yScale = this.xScale;
            }
            else if (this.MapModeOfFile == MapMode.MMLOMetric)
            {
                this.xScale = 0.003937f;
                this.yScale = this.xScale;
            }
            else if (this.MapModeOfFile == MapMode.MMTwips)
            {
                this.xScale = 1.0f / 1440;
                this.yScale = this.xScale;
            }
            else if (this.MapModeOfFile == MapMode.MMText)
            {
                this.xScale = 1.0f / 96.0f;
                this.yScale = this.xScale;
                this.YAxisOrientation = YAxisOrientation.TopToBottom;
            }

            // Guards against a scale too small to use: a scale below 0.0001 in absolute value
            // squares to under 1e-8 and is reset to 1. The fixed factors here all pass, for
            // example 0.0003937 squared is about 1.55e-7.
            if ((this.xScale * this.xScale) < 0.00000001) this.xScale = 1;
            if ((this.yScale * this.yScale) < 0.00000001) this.yScale = 1;
        }

        /// <summary>
        /// To Read the Create Brush Indirect Record.
        /// </summary>
        /// <param name="buffer">reading of tag value.</param>
        private void ReadCreateBrushIndirect(byte[] buffer)
        {
            int style = ConvertByteValueToInt(buffer, 2, 2);
            // A null style marks the brush as invisible but leaves filledPolygon as it was.
            if ((style & (int)BsStyle.BsNull) == (int)BsStyle.BsNull)
            {
                this.invisibleBrush = true;
            }
            else
            {
                this.invisibleBrush = false;
            }
            int red = ConvertByteValueToInt(buffer, 4, 1);
            int green = ConvertByteValueToInt(buffer, 5, 1);
            int blue = ConvertByteValueToInt(buffer, 6, 1);
            // A pure white brush counts as invisible and explicitly clears the fill flag.
            if (red == 255 && green == 255 && blue == 255)
            {
                this.invisibleBrush = true;
                this.filledPolygon = false;
            }
            // Any visible brush makes later shapes count as filled, and creating it changes the
            // current state immediately, before a select record.
            if (this.invisibleBrush != true)
            {
                this.filledPolygon = true;
            }
            this.AddGraphicObjectToList(new GraphicObject
            {
                TypeOfObject = ObjectType.Brush,
                FilledPolygon = this.filledPolygon
            });
        }

        /// <summary>
        /// To Read the Create Palette Record.
        /// </summary>
        private void ReadCreatePalette()
        {
            // Palettes, pattern brushes and regions are not drawn, but each creation record takes
            // a table slot so the slot numbers used by select and delete records still match.
            this.AddGraphicObjectToList(new GraphicObject
            {
                TypeOfObject = ObjectType.Palette
            });
        }

        /// <summary>
        /// To Read the Create Pattern Brush Record.
        /// </summary>
        private void ReadCreatePatternBrush()
        {
            this.AddGraphicObjectToList(new GraphicObject
            {
                TypeOfObject = ObjectType.Brush
            });
        }

        /// <summary>
        /// To Read the Create Region Record.
        /// </summary>
        private void ReadCreateRegion()
        {
            this.AddGraphicObjectToList(new GraphicObject
            {
                TypeOfObject = ObjectType.Region
            });
        }

        ///<sumamry>
        ///To create an elliptical arc for use in Round Rect;
        ///</summary>
        ///<param name="centerPoint">center point</param>
        ///<param name="minor">minor axis length</param>
        ///<param name="major">major axis length</param>
        ///<param name="starAngle">star angle</param>
        ///<param name="endAngle">end angle</param>
        private IxtadorEllipticalArc SetEllipticalArc(IxtadorPoint centerPoint, float minor, float major, float startAngle, float endAngle)
        {
            // The arc takes the reader's current pen color, width and invisible-pen flags, like
            // the shapes around it.
            IxtadorEllipticalArc ellipseArc = (IxtadorEllipticalArc)ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArc);
            ellipseArc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.IxtadorArc);
            ellipseArc.CenterPoint.X = centerPoint.X;
            ellipseArc.CenterPoint.Y = centerPoint.Y;
            ellipseArc.AxisAngle = 0;
            ellipseArc.MajorLength = major;
            // MajorLength comes from the third argument and the ratio is the second over the
            // third, so the names of the values passed in decide which axis is which.
            ellipseArc.RatioMinorMajor = minor / major;
            ellipseArc.StartAngle = startAngle;
            // The sweep is the difference of the two angles; the round-rectangle corners pass
            // quarter turns, so each sweep is π/2.
            ellipseArc.SweepAngle = endAngle - startAngle;
            ellipseArc.Color = this.penColor;
            ellipseArc.Thickness = this.penWidth;
            if (this.invisiblePen == true)
            {
                ellipseArc.ShapeFlag = (IxtadorShapeFlags.ReadOnly | IxtadorShapeFlags.Edit | IxtadorShapeFlags.XorOutput);
            }
            return ellipseArc;
        }

        ///<sumamry>
        ///To Size the extra length post extTextOut;
        ///</summary>
        ///<param name="fwOpts">text output options</param>
        private static int SetTextReadingPosition(int fwOpts)
        {
            int start;
            // With the TextBox option eight more bytes precede the text, so it starts at 10 + 8 =
            // 18 instead of 10.
            if ((fwOpts & (int)ExtOutFlags.TextBox) == (int)ExtOutFlags.TextBox)
            {
                start = 18;
            }
            else
            {
                start = 10;
            }
            return start;
        }

        ///<sumamry>
        ///To calculate the actual angle of eliptical arc;
        ///</summary>
        ///<param name="angle">ray angle</param>
        ///<param name="ratioMinorMajor">ratio of minor and major axies</param>
        private static float GetEllipticArcAngle(float angle, float ratioMinorMajor)
        {
            // After inverting the ratio, each branch computes atan(tan(angle) * ratio). For angle
            // π/4 and ratio 0.5 the first branch returns atan(0.5), about 0.4636.
            ratioMinorMajor = 1.0f / ratioMinorMajor;
            if (angle >= 0 && angle <= (float)(System.Math.PI / 2.0))
            {
                return (float)System.Math.Atan(System.Math.Tan(angle) / ratioMinorMajor);
            }
            else if (angle > (float)(System.Math.PI / 2.0) && angle <= System.Math.PI)
            {
                return (float)((float)System.Math.PI + System.Math.Atan(System.Math.Tan(angle) / ratioMinorMajor));
            }
            else if ((angle > (float)System.Math.PI && angle <= (double)(float)(3.0 / 2.0 * System.Math.PI)) || (angle > -System.Math.PI && angle <= (-System.Math.PI / 2.0)))
            {
                return (float)(System.Math.Atan(System.Math.Tan(angle) / ratioMinorMajor) + (float)System.Math.PI);
            }
            // Remaining angles, in the fourth quadrant for callers that pass [0, 2π), get 2π added
            // so the result stays positive.
            return (float)(System.Math.Atan(System.Math.Tan(angle) / ratioMinorMajor) + (2.0f * (float)System.Math.PI));
        }

        private string ProcessText(byte[] buffer, int sizeOfTextString, 
            int startOfBuff, IxtadorText shapeText)
        {
            string rtfString = string.Empty;
            bool fontAvailable = false;
            var characterList =
                         new List<CharacterSetting>();
            // One character per byte from startOfBuff, each carrying the current font, height,
            // style and inter-character gap.
            for (int index = 0; index < sizeOfTextString; index++)
            {
                characterList.Add(new CharacterSetting
                {
                    Character = (char)buffer[startOfBuff + index],
                    FontFaceName = this.createFontIndirect.FontFaceName.Trim(),
                    TextHeight = this.createFontIndirect.Height,
                    FontStyle = this.createFontIndirect.TextFontStyle,
                    CharacterRotation = 0.0f,
                    HorizontalCharGap = (float)(interCharacterGap)
                });
            }

            // A face name already known as missing skips the probe and leaves fontAvailable false,
            // so that text is deferred as well.
            if (!this.availableFonts.Contains(createFontIndirect.FontFaceName))
            {
                if (!this.unavailableFonts.Contains(createFontIndirect.FontFaceName))
                {
                    if (FileConversionUtil.IsFontExist(createFontIndirect.FontFaceName))
                    {
                        fontAvailable = true;
                        this.availableFonts.Add(createFontIndirect.FontFaceName);
                    }
                    else
                    {
                        this.unavailableFonts.Add(createFontIndirect.FontFaceName);
                    }
                }
            }
            else
            {
                fontAvailable = true;
            }
            
            // Deferred text keeps an empty string now; the queued characters are used later by the
            // FontSubstitution processor set up in ReadWmfFileContent.
            if (fontAvailable == false)
            {
                UnprocessedText unprocessedText = new UnprocessedText(shapeText, characterList);
                this.unprocessTextList.Add(unprocessedText);
            }
            else
            {
                RtfGenerator rft = new RtfGenerator();
                rtfString = rft.GenerateRtf(characterList);
            }

            return rtfString;
        }

        ///<sumamry>
        ///To add the graphic object to list;
        ///</summary>
        ///<param name="graphicObject">graphic object</param>
        private void AddGraphicObjectToList(GraphicObject graphicObject)
        {
            // Example: with slots 0 to 2 filled and slot 1 deleted, the pool holds 1 and the next
            // created object replaces slot 1 instead of becoming slot 3.
            if (this.indexPool.Count > 0)
            {
                this.objectTable[this.indexPool[0]] = graphicObject;
                this.indexPool.RemoveAt(0);
            }
            else this.objectTable.Add(graphicObject);
        }

        ///<sumamry>
        ///To set the unit conversion factors;
        ///</summary>
        private void SetUnitConversionFactors()
        {
            // A negative Y extent flips the axis to bottom-to-top; this method never switches it
            // back.
            if (this.viewportExt[1] < 0 || this.windowExt[1] < 0)
            {
                this.YAxisOrientation = YAxisOrientation.BottomToTop;
            }

            // Only anisotropic and isotropic modes derive the scale from the extents: viewport 960
            // over window 100 gives 9.6, then / 96 gives 0.1.
            if (this.MapModeOfFile == MapMode.MMAnisoTropic ||
                this.MapModeOfFile == MapMode.MMIsoTropic)
            {
                if (this.windowExt[0] != 0)
                {
                    this.xScale = (Math.Abs(this.viewportExt[0]) / Math.Abs(this.windowExt[0]));
                    this.xScale /= 96.0f;
                }

                if (this.windowExt[1] != 0)
                {
                    this.yScale = (Math.Abs(this.viewportExt[1]) / Math.Abs(this.windowExt[1]));
                    this.yScale /= 96.0f;
                }
            }

            // Isotropic mode uses the smaller of the two factors on both axes so shapes keep their
            // proportions.
            if (this.MapModeOfFile == MapMode.MMIsoTropic)
            {
                this.xScale = Math.Min(this.yScale, this.xScale);
                this.yScale = this.xScale;
            }
            // Offsets are recomputed because the scale may have changed, and they depend on it.
            this.xMove = (float)((-1 * this.windowOrg.X) * this.xScale) + (float)(this.viewportOrg.X / 96.0);
            this.yMove = (float)((-1 * this.windowOrg.Y) * this.yScale) + (float)(this.viewportOrg.Y / 96.0);

            if ((this.xScale * this.xScale) < 0.00000001)
            {
                this.xScale = 1;
            }
            if ((this.yScale * this.yScale) < 0.00000001)
            {
                this.yScale = 1;
            }
        }
    }
}
