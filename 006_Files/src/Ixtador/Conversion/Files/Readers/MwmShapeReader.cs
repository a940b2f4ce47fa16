/*
 * Converts a stream of Windows-metafile records into shapes appended to the first layer of a
 * ShapeDocument. ReadMwf reads each size-prefixed record into a buffer, and ReadPseudoRecord
 * dispatches it by function number. State records update the shared fields: pen, brush, font, text
 * alignment, mapping scale and translation, a save/restore stack and an object table. Drawing
 * records read those fields to build a shape, and ReadMwf then applies the current translation and
 * scale to it. Text whose font is not installed is queued and passed to a FontSubstitution
 * processor once reading ends. Mapping and extent records must therefore come before the shapes
 * they affect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Readers.Mwm;
using Ixtador.Conversion.Files.Misc;
using System.Drawing;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Text;
using Ixtador.Framework.Native;
using Ixtador.Framework.Shapes.Manipulator;
using Ixtador.Framework.Util;

namespace Ixtador.Conversion.Files.Readers
{
    /// <summary>
    /// Holds all drawing state for one pass over a record stream. The object table, save stack and
    /// font caches are filled but never cleared, so each instance serves a single ProcessDocument
    /// call.
    /// </summary>
    internal sealed class MwmShapeReader : MwmReader
    {
        /// <summary>
        /// Function numbers of the records this reader recognises. A record with any other number
        /// is read and skipped by the dispatcher and yields no shape.
        /// </summary>
        private enum MwmRecordType
        {
            /// <summary>
            /// A function word of zero ends the read loop; any bytes after it are not read.
            /// </summary>
            META_EOF = 0x0000,
            META_SAVEDC = 0x001E,
            META_CREATEPALETTE = 0x00F7,
            META_SETMAPMODE = 0x0103,
            META_SETPOLYFILLMODE = 0x0106,
            META_SETTEXTCHAREXTRA = 0x0108,
            META_RESTOREDC = 0x0127,
            META_SELECTCLIPREGION = 0x012C,
            META_SELECTOBJECT = 0x012D,
            META_SETTEXTALIGN = 0x012E,
            META_DIBCREATEPATTERNBRUSH = 0x0142,
            META_DELETEOBJECT = 0x01F0,
            META_CREATEPATTERNBRUSH = 0x01F9,
            META_SETWINDOWORG = 0x020B,
            META_SETWINDOWEXT = 0x020C,
            META_SETVIEWPORTORG = 0x020D,
            META_SETVIEWPORTEXT = 0x020E,
            META_LINETO = 0x0213,
            META_MOVETO = 0x0214,
            META_CREATEPENINDIRECT = 0x02FA,
            META_CREATEFONTINDIRECT = 0x02FB,
            META_CREATEBRUSHINDIRECT = 0x02FC,
            META_POLYGON = 0x0324,
            META_POLYLINE = 0x0325,
            META_SCALEWINDOWEXT = 0x0410,
            META_SCALEVIEWPORTEXT = 0x0412,
            META_ELLIPSE = 0x0418,
            META_RECTANGLE = 0x041B,
            META_TEXTOUT = 0x0521,
            META_POLYPOLYGON = 0x0538,
            META_ROUNDRECT = 0x061C,
            META_CREATEREGION = 0x06FF,
            META_ARC = 0x0817,
            META_PIE = 0x081A,
            META_CHORD = 0x0830,
            META_EXTTEXTOUT = 0x0A32
        }

        /// <summary>
        /// Equals π/180. It converts font escapement and orientation, which arrive in tenths of a
        /// degree and are divided by 10 first, into radians.
        /// </summary>
        private const float DegreeToRadian = 0.017453292f;
        /// <summary>
        /// Text-alignment bits. TaCenter (6) contains the TaRight bit and TaBaseline (24) contains
        /// the TaBottom bit, so HandleSetTextAlign matches whole combinations instead of testing
        /// single bits.
        /// </summary>
        private const byte TaUpdateCp = 1;
        private const byte TaRight = 2;
        private const byte TaCenter = 6;
        private const byte TaBottom = 8;
        private const byte TaBaseline = 24;
        /// <summary>
        /// ExtTextOut option bits. If either is set, an 8-byte rectangle sits between the options
        /// word and the string, which GetStringOffset accounts for.
        /// </summary>
        private const int EtoClipped = 4;
        private const int EtoOpaque = 2;

        /// <summary>
        /// Receives every produced shape. When it is null, ProcessDocument reads nothing.
        /// </summary>
        private ShapeDocument _shapeDocument;
        /// <summary>
        /// Pen position in file coordinates. MoveTo sets it and each LineTo advances it to the
        /// line's end point.
        /// </summary>
        private IxtadorPoint _currentPosition = new IxtadorPoint();
        private IxtadorPoint _windowOrigin;
        private IxtadorPoint _lastMoveToPosition = new IxtadorPoint();
        /// <summary>
        /// Extents are stored as [x, y]. The viewport starts as the caller's width and height and
        /// the window as 1×1. Translation divides one by the other in anisotropic and isotropic
        /// modes.
        /// </summary>
        private float[] _viewportExtent;
        private float[] _windowExtent;
        private IxtadorPoint _viewportOrigin;
        /// <summary>
        /// The font most recently created or selected. Text records take face, height, style and
        /// escapement from it, so text that comes before any font record sees a default struct.
        /// </summary>
        private CreateFontIndirect _fontDetails;
        private bool _isWriteVertical;
        /// <summary>
        /// True unless the last alignment word carried TaUpdateCp. While true, every text record
        /// applies the alignment offsets, not just the first one after an alignment change.
        /// </summary>
        private bool _ignoreCurrentPosition;
        /// <summary>
        /// Set by each SetTextAlign record and cleared by the next text record that applies the
        /// alignment.
        /// </summary>
        private bool _textAlignChanged;
        /// <summary>
        /// True for a null-style pen or a pure white pen. Shapes drawn while it is set get
        /// IsPenStyleSet|IsSolid, and ReadMwf recolours such shapes black when a fill brush is
        /// active.
        /// </summary>
        private bool _isPenBlack;
        private bool _isBrushHollow;
        /// <summary>
        /// True while the current brush fills. ReadMwf reads it after each shape to strip the
        /// pen-style flags.
        /// </summary>
        private bool _isBrushFill;
        /// <summary>
        /// Face-name caches, so FileConversionUtil.IsFontExist runs at most once per name. The
        /// unavailable list is handed to FontSubstitution at the end.
        /// </summary>
        private IList<string> _availableFontList;
        private IList<string> _unavailableFontList;
        /// <summary>
        /// Text shapes whose font is missing, each with its per-character settings. Their Text
        /// stays empty until the substitution processor handles them.
        /// </summary>
        private IList<UnprocessedText> _unprocessedTextList;
        /// <summary>
        /// Snapshots pushed by SaveDC and popped by RestoreDC. Its count tracks _stateListEndIndex.
        /// </summary>
        private List<State> _stateList;
        /// <summary>
        /// Object table indexed by the metafile object index. Pens, brushes, fonts, palettes,
        /// regions and pattern brushes each occupy one slot, so later select indices line up.
        /// </summary>
        private List<GraphicObject> _objectList;
        /// <summary>
        /// Indices freed by DeleteObject, kept sorted ascending so the next created object takes
        /// the lowest free slot.
        /// </summary>
        private List<int> _graphicListIndicesOfGOMove;
        private TextVerticalAlign _textVerticalAlign;
        private TextHorizontalAlign _textHorizontalAlign;
        private float _penWidth;
        private int _color;
        private int _horCharGap;
        /// <summary>
        /// Number of saves currently on the stack. RestoreDC offsets it by the record's relative
        /// value.
        /// </summary>
        private int _stateListEndIndex;
        /// <summary>
        /// Factors applied to every shape after translation. They default to 1/96 (96 units per
        /// output unit) and are changed by SetMapMode or by extent records in anisotropic and
        /// isotropic modes.
        /// </summary>
        private float _xScale;
        private float _yScale;
        /// <summary>
        /// Offsets added to every shape before scaling, derived from the window and viewport
        /// origins.
        /// </summary>
        private float _xTranslation;
        private float _yTranslation;

        /// <summary>
        /// Starts in MM_TEXT with y running top to bottom and both scales at 1/96, which holds
        /// until a SetMapMode record arrives. The height is also kept as HeightOfDrawing.
        /// </summary>
        public MwmShapeReader(BinaryReader br, ShapeDocument sd, float height, float width)
        {
            MapModeOfFile = MapMode.MMText;
            YAxisOrientation = YAxisOrientation.TopToBottom;
            HeightOfDrawing = height;
            _viewportExtent = new float[2] { width, height };
            _windowExtent = new float[2] { 1f, 1f };
            _windowOrigin = new IxtadorPoint();
            _viewportOrigin = new IxtadorPoint();
            _availableFontList = new List<string>();
            _unavailableFontList = new List<string>();
            _unprocessedTextList = new List<UnprocessedText>();
            _stateList = new List<State>();
            _objectList = new List<GraphicObject>();
            _graphicListIndicesOfGOMove = new List<int>();
            _textVerticalAlign = TextVerticalAlign.Top;
            _textHorizontalAlign = TextHorizontalAlign.Left;
            _color = Color.Black.ToArgb();
            Reader = br;
            _shapeDocument = sd;
            _xScale = 1f / 96f;
            _yScale = 1f / 96f;
        }

        /// <summary>
        /// Forwards substitution events through OnUnavailableFontsSubstituting, so listeners attach
        /// to this reader rather than to the processor object.
        /// </summary>
        private void FontSubstitution_FontSubstituting(object sender, FontsSubstituteEventArgs e)
        {
            OnUnavailableFontsSubstituting(e);
        }

        /// <summary>
        /// Entry point. It reads the whole stream into the document and should be called once after
        /// construction.
        /// </summary>
        public void ProcessDocument()
        {
            if (_shapeDocument != null)
            {
                ReadMwf();
            }
        }

        /// <summary>
        /// Loop over records. It reads a 4-byte size, then the rest of the record, converts drawing
        /// records to shapes, and adds them to the document. It stops on cancel, on a short or
        /// implausible size, or on the end record.
        /// </summary>
        private void ReadMwf()
        {
            byte[] data = new byte[4];
            int size;
            bool bReadEnd = false;
            int n = 0;
            do
            {
                // Cancellation is checked before every record, so shapes already added remain in
                // the document.
                if (FileReaderContext != null && FileReaderContext.IsCanceled)
                {
                    break;
                }
                // The size field counts 16-bit words for the whole record, including these 4 bytes
                // and the function word.
                if (Reader.Read(data, 0, 4) < 4)
                {
                    break;
                }
                size = ConvertByteValueToInt(data, 0, 4);
                // Bytes left after the size field, that is, function word plus parameters. For
                // example, size 5 gives (5-2)*2 = 6 bytes: 2 for the function and 4 of parameters.
                // The long arithmetic keeps a huge size from wrapping, and a size below 3 stops
                // the loop.
                long recordByteCount = ((long)size - 2) * 2;
                if (recordByteCount < 2 || recordByteCount > int.MaxValue)
                {
                    break;
                }
                Stream baseStream = Reader.BaseStream;
                // On a seekable stream, a record claiming more bytes than remain ends reading
                // before the buffer is allocated.
                if (baseStream.CanSeek && recordByteCount > baseStream.Length - baseStream.Position)
                {
                    break;
                }
                byte[] recordData = new byte[(int)recordByteCount];
                Reader.Read(recordData, 0, recordData.Length);
                // The function word sits at offset 0 of the buffer, so every handler reads its
                // parameters from offset 2 onward.
                if (ConvertByteValueToInt(recordData, 0, 2) != (int)MwmRecordType.META_EOF)
                {
                    IxtadorShape shape = ReadPseudoRecord(recordData);
                    if (shape != null)
                    {
                        // The translation in effect when the shape is read is applied first, then
                        // the scale. Later origin or mapping records do not move shapes already
                        // added.
                        if ((_xTranslation != 0f) || (_yTranslation != 0f))
                        {
                            shape.Move(_xTranslation, _yTranslation);
                        }
                        if ((_xScale != 1f) || (_yScale != 1f))
                        {
                            shape.Scale(_xScale, _yScale);
                        }
                        // Every stored shape ends with zero thickness, replacing the pen width the
                        // handler set.
                        shape.Thickness = 0f;
                        // Shapes always go to layer 0, so the document must already have at least
                        // one layer.
                        _shapeDocument.LayerList[0].ShapeList.Add(shape);
                        n++;
                        // While a fill brush is active, the pen-style flags set by the handler are
                        // removed. If the pen is flagged, the colour is also forced to black.
                        if (_isBrushFill)
                        {
                            shape.ShapeFlag &= ~(IxtadorShapeFlags.IsPenStyleSet | IxtadorShapeFlags.IsSolid);
                            if (_isPenBlack)
                            {
                                shape.Color = Color.Black.ToArgb();
                            }
                        }
                    }
                }
                else
                {
                    bReadEnd = true;
                }
            }
            while (!bReadEnd);

            // Runs after any loop exit, including cancel or truncation. Texts with missing fonts
            // go to a FontSubstitution processor that shares _unavailableFontList.
            if (_unprocessedTextList.Count > 0)
            {
                FontSubstitution fs = new FontSubstitution(_unavailableFontList, _unprocessedTextList);
                fs.FontSubstituting += FontSubstitution_FontSubstituting;
                Processors.Add(fs);
            }
        }

        /// <summary>
        /// Returns a shape only for drawing records. State records update fields and return null,
        /// as do unrecognised function numbers.
        /// </summary>
        private IxtadorShape ReadPseudoRecord(byte[] recordData)
        {
            IxtadorShape shapeFromRecord = null;
            int recordType = ConvertByteValueToInt(recordData, 0, 2);
            switch (recordType)
            {
                case (int)MwmRecordType.META_SAVEDC:
                    HandleSaveDeviceContext();
                    break;
                case (int)MwmRecordType.META_CREATEPALETTE:
                    AddPaletteObject();
                    break;
                case (int)MwmRecordType.META_SETMAPMODE:
                    HandleSetMappingMode(recordData);
                    break;
                case (int)MwmRecordType.META_SETPOLYFILLMODE:
                    // The fill-mode parameter is not read. This record only resets _isBrushFill to
                    // the opposite of the hollow flag.
                    if (!_isBrushHollow)
                    {
                        _isBrushFill = true;
                    }
                    else
                    {
                        _isBrushFill = false;
                    }
                    break;
                case (int)MwmRecordType.META_SETTEXTCHAREXTRA:
                    HandleSetTextCharExtra(recordData);
                    break;
                case (int)MwmRecordType.META_RESTOREDC:
                    HandleRestoreDeviceContext(recordData);
                    break;
                // Clip and region records create no geometry. They only take an object-table slot
                // so later indices stay aligned.
                case (int)MwmRecordType.META_SELECTCLIPREGION:
                    AddRegionObject();
                    break;
                case (int)MwmRecordType.META_SELECTOBJECT:
                    HandleSelectObject(recordData);
                    break;
                case (int)MwmRecordType.META_SETTEXTALIGN:
                    HandleSetTextAlign(recordData);
                    break;
                // Both pattern-brush records are stored as brush entries with filled left false,
                // so selecting one turns filling off.
                case (int)MwmRecordType.META_DIBCREATEPATTERNBRUSH:
                    AddPatternBrushObject();
                    break;
                case (int)MwmRecordType.META_DELETEOBJECT:
                    HandleDeleteObject(recordData);
                    break;
                case (int)MwmRecordType.META_CREATEPATTERNBRUSH:
                    AddPatternBrushObject();
                    break;
                case (int)MwmRecordType.META_SETWINDOWORG:
                    HandleSetWindowOrigin(recordData);
                    break;
                case (int)MwmRecordType.META_SETWINDOWEXT:
                    HandleSetWindowExtension(recordData);
                    break;
                case (int)MwmRecordType.META_SETVIEWPORTORG:
                    HandleSetViewPortOrigin(recordData);
                    break;
                case (int)MwmRecordType.META_SETVIEWPORTEXT:
                    HandleSetViewPortExtension(recordData);
                    break;
                case (int)MwmRecordType.META_LINETO:
                    shapeFromRecord = HandleLineTo(recordData);
                    break;
                case (int)MwmRecordType.META_MOVETO:
                    HandleMoveTo(recordData);
                    break;
                case (int)MwmRecordType.META_CREATEPENINDIRECT:
                    HandleCreatePenIndirect(recordData);
                    break;
                case (int)MwmRecordType.META_CREATEFONTINDIRECT:
                    HandleCreateFontIndirect(recordData);
                    break;
                case (int)MwmRecordType.META_CREATEBRUSHINDIRECT:
                    HandleCreateBrushIndirect(recordData);
                    break;
                case (int)MwmRecordType.META_POLYGON:
                    shapeFromRecord = HandlePolygon(recordData);
                    break;
                case (int)MwmRecordType.META_POLYLINE:
                    shapeFromRecord = HandlePolyline(recordData);
                    break;
                case (int)MwmRecordType.META_SCALEWINDOWEXT:
                    HandleScaleWindowExtension(recordData);
                    break;
                case (int)MwmRecordType.META_SCALEVIEWPORTEXT:
                    HandleScaleViewPortExtension(recordData);
                    break;
                case (int)MwmRecordType.META_ELLIPSE:
                    shapeFromRecord = HandleEllipse(recordData);
                    break;
                case (int)MwmRecordType.META_RECTANGLE:
                    shapeFromRecord = HandleRectangle(recordData);
                    break;
                case (int)MwmRecordType.META_TEXTOUT:
                    shapeFromRecord = HandleTextOut(recordData);
                    break;
                case (int)MwmRecordType.META_POLYPOLYGON:
                    shapeFromRecord = HandlePolyPolygon(recordData);
                    break;
                case (int)MwmRecordType.META_ROUNDRECT:
                    shapeFromRecord = HandleRoundRect(recordData);
                    break;
                case (int)MwmRecordType.META_CREATEREGION:
                    AddRegionObject();
                    break;
                case (int)MwmRecordType.META_ARC:
                    shapeFromRecord = HandleArc(recordData);
                    break;
                case (int)MwmRecordType.META_PIE:
                    shapeFromRecord = HandlePie(recordData);
                    break;
                case (int)MwmRecordType.META_CHORD:
                    shapeFromRecord = HandleChord(recordData);
                    break;
                case (int)MwmRecordType.META_EXTTEXTOUT:
                    shapeFromRecord = HandleExtTextOut(recordData);
                    break;
            }
            return shapeFromRecord;
        }

        /// <summary>
        /// Reads a pen record: style word at offset 2, width at 4, colour bytes at 8 to 10. It
        /// updates the current pen fields and stores a copy in the object table.
        /// </summary>
        private void HandleCreatePenIndirect(byte[] recordData)
        {
            PenStyleFlag penStyle = (PenStyleFlag)ConvertByteValueToInt(recordData, 2, 2);
            List<PenStyleFlag> baseStyles = new List<PenStyleFlag>();
            List<PenStyleFlag> lineStyles = new List<PenStyleFlag>();
            List<PenStyleFlag> endCaps = new List<PenStyleFlag>();
            List<PenStyleFlag> joins = new List<PenStyleFlag>();
            bool isMatched = false;

            // Each category list gets only the flags present in the style, plus Solid as the "none
            // of these" choice, and baseStyles holds only Solid.
            baseStyles.Add(PenStyleFlag.Solid);
            if ((penStyle & PenStyleFlag.EndCapFlat) == PenStyleFlag.EndCapFlat)
            {
                endCaps.Add(PenStyleFlag.EndCapFlat);
            }
            if ((penStyle & PenStyleFlag.EndCapSquare) == PenStyleFlag.EndCapSquare)
            {
                endCaps.Add(PenStyleFlag.EndCapSquare);
            }
            if ((penStyle & PenStyleFlag.JoinMiter) == PenStyleFlag.JoinMiter)
            {
                joins.Add(PenStyleFlag.JoinMiter);
            }
            if ((penStyle & PenStyleFlag.JoinBevel) == PenStyleFlag.JoinBevel)
            {
                joins.Add(PenStyleFlag.JoinBevel);
            }
            if ((penStyle & PenStyleFlag.Dash) == PenStyleFlag.Dash)
            {
                lineStyles.Add(PenStyleFlag.Dash);
            }
            if ((penStyle & PenStyleFlag.DashDot) == PenStyleFlag.DashDot)
            {
                lineStyles.Add(PenStyleFlag.DashDot);
            }
            if ((penStyle & PenStyleFlag.DashDotDot) == PenStyleFlag.DashDotDot)
            {
                lineStyles.Add(PenStyleFlag.DashDotDot);
            }
            if ((penStyle & PenStyleFlag.Dot) == PenStyleFlag.Dot)
            {
                lineStyles.Add(PenStyleFlag.Dot);
            }
            if ((penStyle & PenStyleFlag.Null) == PenStyleFlag.Null)
            {
                lineStyles.Add(PenStyleFlag.Null);
            }
            if ((penStyle & PenStyleFlag.InsideFrame) == PenStyleFlag.InsideFrame)
            {
                lineStyles.Add(PenStyleFlag.InsideFrame);
            }
            if ((penStyle & PenStyleFlag.UserStyle) == PenStyleFlag.UserStyle)
            {
                lineStyles.Add(PenStyleFlag.UserStyle);
            }
            if ((penStyle & PenStyleFlag.Alternate) == PenStyleFlag.Alternate)
            {
                lineStyles.Add(PenStyleFlag.Alternate);
            }

            lineStyles.Add(PenStyleFlag.Solid);
            endCaps.Add(PenStyleFlag.Solid);
            joins.Add(PenStyleFlag.Solid);

            // Finds the first combination of base style, end cap, join and line style whose OR
            // equals the whole style word. Only a match updates _isPenBlack, so a style with bits
            // outside these flags keeps the previous value.
            int j, k, l, m;
            for (j = 0; j < baseStyles.Count; j++)
            {
                for (k = 0; k < endCaps.Count; k++)
                {
                    for (l = 0; l < joins.Count; l++)
                    {
                        for (m = 0; m < lineStyles.Count; m++)
                        {
                            if (((int)baseStyles[j] | (int)endCaps[k] | (int)joins[l] | (int)lineStyles[m]) == (int)penStyle)
                            {
                                if (lineStyles[m] == PenStyleFlag.Null)
                                {
                                    _isPenBlack = true;
                                }
                                else
                                {
                                    _isPenBlack = false;
                                }
                                isMatched = true;
                                break;
                            }
                        }
                        if (isMatched)
                        {
                            break;
                        }
                    }
                    if (isMatched)
                    {
                        break;
                    }
                }
                if (isMatched)
                {
                    break;
                }
            }

            // The x of the width field is scaled by the _xScale in effect now, so a later mapping
            // change does not alter this pen's width.
            _penWidth = ConvertByteValueToInt(recordData, 4, 2);
            _penWidth *= _xScale;
            // Colour bytes are read in red, green, blue order. The alpha comes from
            // Color.FromArgb's three-argument form.
            int red = ConvertByteValueToInt(recordData, 8, 1);
            int green = ConvertByteValueToInt(recordData, 9, 1);
            int blue = ConvertByteValueToInt(recordData, 10, 1);
            Color pen = Color.FromArgb(red, green, blue);
            _color = pen.ToArgb();

            // A pure white pen is flagged the same way as a null-style pen.
            if (red == 255 && green == 255 && blue == 255)
            {
                _isPenBlack = true;
            }

            // The table entry lets SelectObject restore this pen's colour, width and flag later.
            GraphicObject go = default(GraphicObject);
            go.graphicHandle = GraphicHandle.CreatePenIndirect;
            go.width = _penWidth;
            go.color = _color;
            go.invisible = _isPenBlack;
            AddToGraphicObjectList(go);
        }

        /// <summary>
        /// Parameters are stored in reverse order, y at 2 and x at 4, as in every record here. Only
        /// y passes through YCoordinate; x is used raw.
        /// </summary>
        private void HandleMoveTo(byte[] recordData)
        {
            _currentPosition.Y = YCoordinate(ConvertByteValueToInt(recordData, 2, 2));
            _currentPosition.X = (float)ConvertByteValueToInt(recordData, 4, 2);
            _lastMoveToPosition.Y = _currentPosition.Y;
            _lastMoveToPosition.X = _currentPosition.X;
        }

        /// <summary>
        /// Draws from the current position to the given point, then moves the position there, so
        /// consecutive LineTo records form a connected chain.
        /// </summary>
        private IxtadorLine HandleLineTo(byte[] recordData)
        {
            IxtadorShape line = ShapeFactory.CreateShape(IxtadorShapeType.LineShape);
            IxtadorLine shape = (IxtadorLine)line;

            shape.StartPoint.X = _currentPosition.X;
            shape.StartPoint.Y = _currentPosition.Y;
            shape.EndPoint.X = (float)ConvertByteValueToInt(recordData, 4, 2);
            shape.EndPoint.Y = YCoordinate(ConvertByteValueToInt(recordData, 2, 2));
            _currentPosition.X = shape.EndPoint.X;
            _currentPosition.Y = shape.EndPoint.Y;
            shape.Color = _color;
            shape.Thickness = _penWidth;
            if (_isPenBlack)
            {
                shape.ShapeFlag = IxtadorShapeFlags.IsPenStyleSet | IxtadorShapeFlags.IsSolid;
            }

            return shape;
        }

        /// <summary>
        /// Point count at offset 2, then x,y word pairs from offset 4. The loop stops at offset
        /// count*4; with a count of 3 it reads offsets 4, 8 and 12, giving three vertices. A count
        /// of zero gives an empty polyline.
        /// </summary>
        private IxtadorPolyline HandlePolyline(byte[] recordData)
        {
            float xCoord = 0.0f;
            float yCoord = 0.0f;
            IxtadorShape shape = ShapeFactory.CreateShape(IxtadorShapeType.PolylineShape);
            IxtadorPolyline polyline = (IxtadorPolyline)shape;
            int j = ConvertByteValueToInt(recordData, 2, 2);

            for (int i = 4; i <= (j * 4); i += 4)
            {
                xCoord = ConvertByteValueToInt(recordData, i, 2);
                yCoord = YCoordinate(ConvertByteValueToInt(recordData, i + 2, 2));
                polyline.Vertices.Add(new IxtadorPoint(xCoord, yCoord));
            }
            polyline.Color = _color;
            polyline.Thickness = _penWidth;
            if (_isPenBlack)
            {
                polyline.ShapeFlag = IxtadorShapeFlags.IsPenStyleSet | IxtadorShapeFlags.IsSolid;
            }

            return polyline;
        }

        /// <summary>
        /// Parameters are bottom, right, top, left. The four corners are added counter-clockwise
        /// starting at (left, bottom), and the polyline is closed with the Rect manipulator.
        /// </summary>
        private IxtadorPolyline HandleRectangle(byte[] recordData)
        {
            IxtadorShape shape = ShapeFactory.CreateShape(IxtadorShapeType.PolylineShape);
            IxtadorPolyline rect = (IxtadorPolyline)shape;
            rect.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Rect);

            float yTop = YCoordinate(ConvertByteValueToInt(recordData, 2, 2));
            float xRight = (float)ConvertByteValueToInt(recordData, 4, 2);
            float yBottom = YCoordinate(ConvertByteValueToInt(recordData, 6, 2));
            float xLeft = (float)ConvertByteValueToInt(recordData, 8, 2);

            rect.Vertices.Add(new IxtadorPoint(xLeft, yBottom));
            rect.Vertices.Add(new IxtadorPoint(xRight, yBottom));
            rect.Vertices.Add(new IxtadorPoint(xRight, yTop));
            rect.Vertices.Add(new IxtadorPoint(xLeft, yTop));
            rect.Closed = true;
            rect.Color = _color;
            rect.Thickness = _penWidth;
            if (_isPenBlack)
            {
                rect.ShapeFlag = IxtadorShapeFlags.IsPenStyleSet | IxtadorShapeFlags.IsSolid;
            }

            return rect;
        }

        /// <summary>
        /// Corner width and height at offsets 4 and 2 are halved into radii. The path alternates
        /// quarter arcs and straight edges, and each arc sweeps π/2 starting at 0, π/2, π and 3π/2.
        /// </summary>
        private IxtadorPath HandleRoundRect(byte[] recordData)
        {
            float xRight, yTop, yBottom, xLeft, xEllipse, yEllipse;

            IxtadorPath path = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.PathShape);

            xRight = ConvertByteValueToInt(recordData, 12, 2);
            yTop = YCoordinate(ConvertByteValueToInt(recordData, 10, 2));
            xLeft = ConvertByteValueToInt(recordData, 8, 2);
            yBottom = YCoordinate(ConvertByteValueToInt(recordData, 6, 2));
            xEllipse = (float)(ConvertByteValueToInt(recordData, 4, 2) / 2.0);
            yEllipse = (float)(ConvertByteValueToInt(recordData, 2, 2) / 2.0);

            // Each corner arc is centred one radius in from the corner coordinates on both axes.
            // GetEllipticalArc receives the vertical radius as minor and the horizontal as major.
            IxtadorPoint centerPoint = new IxtadorPoint(xLeft - xEllipse, yTop - yEllipse);
            IxtadorEllipticalArc ellArc = GetEllipticalArc(centerPoint, yEllipse, xEllipse,
                0, 0.5f * (float)Math.PI);

            // The path begins on the first arc, one horizontal radius to the right of its centre.
            IxtadorPoint startPoint = new IxtadorPoint(centerPoint.X + xEllipse, yTop - yEllipse);
            path.StartPointOfPath = startPoint.Clone();
            path.SubpathList.Add(new EllipticalArcSubpath(ellArc));

            // Edge joining the first and second arcs, wrapped in a PolylineSubpath.
            IxtadorLine line = (IxtadorLine)ShapeFactory.CreateShape(IxtadorShapeType.LineShape);
            line.StartPoint.X = xLeft - xEllipse;
            line.StartPoint.Y = yTop;
            line.EndPoint.X = xRight + xEllipse;
            line.EndPoint.Y = yTop;

            PolylineSubpath plSub = new PolylineSubpath();
            plSub.SetShape(line);
            path.SubpathList.Add(plSub);

            // Second corner, sweeping from π/2 to π.
            centerPoint = new IxtadorPoint(xRight + xEllipse, yTop - yEllipse);
            ellArc = GetEllipticalArc(centerPoint, yEllipse, xEllipse,
                0.5f * (float)Math.PI, (float)Math.PI);
            path.SubpathList.Add(new EllipticalArcSubpath(ellArc));

            line.StartPoint.X = xRight;
            line.StartPoint.Y = yTop - yEllipse;
            line.EndPoint.X = xRight;
            line.EndPoint.Y = yBottom + yEllipse;

            plSub = new PolylineSubpath();
            plSub.SetShape(line);
            path.SubpathList.Add(plSub);

            // Third corner, sweeping from π to 3π/2.
            centerPoint = new IxtadorPoint(xRight + xEllipse, yBottom + yEllipse);
            ellArc = GetEllipticalArc(centerPoint, yEllipse, xEllipse,
                (float)Math.PI, 1.5f * (float)Math.PI);
            path.SubpathList.Add(new EllipticalArcSubpath(ellArc));

            line.StartPoint.X = xRight + xEllipse;
            line.StartPoint.Y = yBottom;
            line.EndPoint.X = xLeft - xEllipse;
            line.EndPoint.Y = yBottom;

            plSub = new PolylineSubpath();
            plSub.SetShape(line);
            path.SubpathList.Add(plSub);

            // Fourth corner, sweeping from 3π/2 to 2π.
            centerPoint = new IxtadorPoint(xLeft - xEllipse, yBottom + yEllipse);
            ellArc = GetEllipticalArc(centerPoint, yEllipse, xEllipse,
                1.5f * (float)Math.PI, 2 * (float)Math.PI);
            path.SubpathList.Add(new EllipticalArcSubpath(ellArc));

            line.StartPoint.X = xLeft;
            line.StartPoint.Y = yBottom + yEllipse;
            line.EndPoint.X = xLeft;
            line.EndPoint.Y = yTop - yEllipse;

            plSub = new PolylineSubpath();

            // The path is closed and given the current pen colour, width and flag like the other
            // shapes.
            path.Closed = true;
            path.Color = _color;
            path.Thickness = _penWidth;
            if (_isPenBlack)
            {
                path.ShapeFlag = IxtadorShapeFlags.IsPenStyleSet | IxtadorShapeFlags.IsSolid;
            }

            return path;
        }

        /// <summary>
        /// Same layout and loop as HandlePolyline. The only difference is that the resulting
        /// polyline is closed.
        /// </summary>
        private IxtadorPolyline HandlePolygon(byte[] recordData)
        {
            float xCoord = 0.0f;
            float yCoord = 0.0f;
            int j = ConvertByteValueToInt(recordData, 2, 2);
            IxtadorShape shape = ShapeFactory.CreateShape(IxtadorShapeType.PolylineShape);
            IxtadorPolyline polygon = (IxtadorPolyline)shape;

            for (int i = 4; i <= (j * 4); i += 4)
            {
                xCoord = ConvertByteValueToInt(recordData, i, 2);
                yCoord = YCoordinate(ConvertByteValueToInt(recordData, i + 2, 2));
                polygon.Vertices.Add(new IxtadorPoint(xCoord, yCoord));
            }

            polygon.Closed = true;
            polygon.Color = _color;
            polygon.Thickness = _penWidth;
            if (_isPenBlack)
            {
                shape.ShapeFlag = IxtadorShapeFlags.IsPenStyleSet | IxtadorShapeFlags.IsSolid;
            }

            return polygon;
        }

        /// <summary>
        /// Layout: polygon count at 2, then one point-count word per polygon, then all points as
        /// x,y pairs. For two polygons with 3 and 4 points, the counts are at 4 and 6, the first
        /// polygon reads bytes 8 to 19 and the second reads bytes 20 to 35.
        /// </summary>
        private IxtadorShape HandlePolyPolygon(byte[] recordData)
        {
            int numPoly = ConvertByteValueToInt(recordData, 2, 2);
            IxtadorShape shape = null;
            // Several polygons become members of one group. With exactly one, the bare polygon is
            // returned from inside the loop.
            if (numPoly > 1)
            {
                shape = (IxtadorGroup)ShapeFactory.CreateShape(IxtadorShapeType.GroupShape);
            }

            // Byte offset of the first point, right after the count words. It advances by four
            // bytes per point after each polygon.
            int n = (numPoly * 2) + 4;
            int noPts = 0;

            for (int i = 4; i < (numPoly * 2) + 4; i += 2)
            {
                float xCoord = 0.0f;
                float yCoord = 0.0f;
                IxtadorPolyline polygon = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.PolylineShape);
                noPts = ConvertByteValueToInt(recordData, i, 2);

                for (int j = n; j < (noPts * 4) + n; j += 4)
                {
                    xCoord = ConvertByteValueToInt(recordData, j, 2);
                    yCoord = YCoordinate(ConvertByteValueToInt(recordData, j + 2, 2));
                    polygon.Vertices.Add(new IxtadorPoint(xCoord, yCoord));
                }
                polygon.Closed = true;
                n = (noPts * 4) + n;
                polygon.Color = _color;
                polygon.Thickness = _penWidth;
                if (shape != null)
                {
                    ((IxtadorGroup)shape).ShapeList.Add(polygon);
                }
                else
                {
                    // A lone polygon carries the pen flag itself. In the group case the flag is
                    // set on the group, not on its members.
                    if (_isPenBlack)
                    {
                        polygon.ShapeFlag = IxtadorShapeFlags.IsPenStyleSet | IxtadorShapeFlags.IsSolid;
                    }
                    return polygon;
                }
            }
            if (_isPenBlack)
            {
                shape.ShapeFlag = IxtadorShapeFlags.IsPenStyleSet | IxtadorShapeFlags.IsSolid;
            }
            return shape;
        }

        /// <summary>
        /// Bounding box as bottom, right, top, left. A box whose width equals its absolute height
        /// becomes a circle, otherwise an ellipse spanning the full 2π.
        /// </summary>
        private IxtadorEllipticalArc HandleEllipse(byte[] recordData)
        {
            IxtadorShape shape = ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArcShape);
            IxtadorEllipticalArc ellipse = (IxtadorEllipticalArc)shape;

            float yTop = YCoordinate(ConvertByteValueToInt(recordData, 2, 2));
            float xRight = (float)ConvertByteValueToInt(recordData, 4, 2);
            float yBottom = YCoordinate(ConvertByteValueToInt(recordData, 6, 2));
            float xLeft = (float)ConvertByteValueToInt(recordData, 8, 2);

            if ((xRight - xLeft) == Math.Abs(yBottom - yTop))
            {
                ellipse.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Circle);
                // For a circle, the radius is half the width. For example, x from 10 to 30 gives
                // centre x 20 and radius 10.
                ellipse.CenterPoint.X = (xRight + xLeft) / 2.0f;
                ellipse.CenterPoint.Y = (yTop + yBottom) / 2.0f;
                ellipse.MajorLength = Math.Abs(ellipse.CenterPoint.X - xLeft);
                ellipse.RatioMinorMajor = 1.0f;
                ellipse.StartAngle = 0.0f;
                ellipse.SweepAngle = 2.0f * (float)Math.PI;
                ellipse.AxisAngle = 0.0f;
            }
            else
            {
                ellipse.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Ellipse);
                ellipse.CenterPoint.X = (xRight + xLeft) / 2.0f;
                ellipse.CenterPoint.Y = (yTop + yBottom) / 2.0f;
                ellipse.AxisAngle = 0.0f;

                float minorLength, majorLength;
                // The longer semi-axis becomes the major axis. A box with x 0 to 100 and y 0 to 40
                // gives centre (50, 20), minor 20, major 50, ratio 0.4 and axis angle 0. A taller
                // box rotates the axis by π/2.
                if (Math.Abs(ellipse.CenterPoint.Y - yTop) < Math.Abs(xRight - ellipse.CenterPoint.X))
                {
                    minorLength = Math.Abs(ellipse.CenterPoint.Y - yTop);
                    majorLength = Math.Abs(xRight - ellipse.CenterPoint.X);
                }
                else
                {
                    minorLength = Math.Abs(xRight - ellipse.CenterPoint.X);
                    majorLength = Math.Abs(ellipse.CenterPoint.Y - yTop);
                    ellipse.AxisAngle = 0.5f * (float)Math.PI;
                }
                ellipse.MajorLength = majorLength;
                ellipse.RatioMinorMajor = minorLength / majorLength;

                ellipse.StartAngle = 0.0f;
                ellipse.SweepAngle = 2.0f * (float)Math.PI;
            }

            ellipse.Color = _color;
            ellipse.Thickness = _penWidth;
            if (_isPenBlack)
            {
                ellipse.ShapeFlag = IxtadorShapeFlags.IsPenStyleSet | IxtadorShapeFlags.IsSolid;
            }

            return ellipse;
        }

        /// <summary>
        /// Parameters: end point y and x at 2 and 4, start point y and x at 6 and 8, then the
        /// bounding box at 10 to 16. Pie and chord records share this layout and call this method.
        /// </summary>
        private IxtadorEllipticalArc HandleArc(byte[] recordData)
        {
            IxtadorPoint startPoint = new IxtadorPoint();
            IxtadorPoint endPoint = new IxtadorPoint();

            IxtadorShape shape = ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArcShape);
            IxtadorEllipticalArc arc = (IxtadorEllipticalArc)shape;

            endPoint.Y = YCoordinate(ConvertByteValueToInt(recordData, 2, 2));
            endPoint.X = (float)ConvertByteValueToInt(recordData, 4, 2);

            startPoint.Y = YCoordinate(ConvertByteValueToInt(recordData, 6, 2));
            startPoint.X = (float)ConvertByteValueToInt(recordData, 8, 2);

            float yTop = YCoordinate(ConvertByteValueToInt(recordData, 10, 2));
            float xRight = ConvertByteValueToInt(recordData, 12, 2);
            float yBottom = YCoordinate(ConvertByteValueToInt(recordData, 14, 2));
            float xLeft = ConvertByteValueToInt(recordData, 16, 2);

            if ((xRight - xLeft) == Math.Abs(yBottom - yTop))
            {
                arc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.CircularArc);
                arc.CenterPoint.X = ((xLeft + xRight) / 2.0f);
                arc.CenterPoint.Y = ((yBottom + yTop) / 2.0f);
                arc.MajorLength = Math.Abs(xRight - arc.CenterPoint.X);
                arc.RatioMinorMajor = 1.0f;
                arc.AxisAngle = 0.0f;

                // Both angles come from atan2 about the centre, normalised to the range 0 to 2π.
                // The sweep runs counter-clockwise: start 3π/2 and end π/2 give -π, which is
                // raised to π.
                float angleInRad = (float)Math.Atan2(startPoint.Y - arc.CenterPoint.Y,
                                        startPoint.X - arc.CenterPoint.X);
                angleInRad = (angleInRad < 0.0f) ? (2.0f * (float)Math.PI) + angleInRad : angleInRad;
                arc.StartAngle = angleInRad;
                angleInRad = (float)Math.Atan2(endPoint.Y - arc.CenterPoint.Y,
                                        endPoint.X - arc.CenterPoint.X);
                angleInRad = (angleInRad < 0.0f) ? (2.0f * (float)Math.PI) + angleInRad : angleInRad;
                arc.SweepAngle = angleInRad - arc.StartAngle;
                if (arc.SweepAngle < 0.0f)
                {
                    arc.SweepAngle += 2.0f * (float)Math.PI;
                }
            }
            else
            {
                // For a non-circular box, major and minor come from the half-width and
                // half-height. Polar angles pass through Translate before the sweep is formed, and
                // the axis angle stays 0 in both branches.
                arc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.EllipticalArc);
                arc.CenterPoint.X = (xRight + xLeft) / 2.0f;
                arc.CenterPoint.Y = (yTop + yBottom) / 2.0f;
                arc.AxisAngle = 0.0f;

                float minorLength, majorLength;
                if (Math.Abs(yTop - arc.CenterPoint.Y) < Math.Abs(xRight - arc.CenterPoint.X))
                {
                    minorLength = Math.Abs(yTop - arc.CenterPoint.Y);
                    majorLength = Math.Abs(xRight - arc.CenterPoint.X);
                }
                else
                {
                    minorLength = Math.Abs(xRight - arc.CenterPoint.X);
                    majorLength = Math.Abs(yTop - arc.CenterPoint.Y);
                }
                arc.MajorLength = majorLength;
                arc.RatioMinorMajor = minorLength / majorLength;

                float angleInRad = (float)Math.Atan2(startPoint.Y - arc.CenterPoint.Y,
                                        startPoint.X - arc.CenterPoint.X);
                angleInRad = (angleInRad < 0.0f) ? (2.0f * (float)Math.PI) + angleInRad : angleInRad;
                arc.StartAngle = Translate(angleInRad, arc.RatioMinorMajor);

                angleInRad = (float)Math.Atan2(endPoint.Y - arc.CenterPoint.Y,
                                        endPoint.X - arc.CenterPoint.X);
                angleInRad = (angleInRad < 0.0f) ? (2.0f * (float)Math.PI) + angleInRad : angleInRad;
                arc.SweepAngle = Translate(angleInRad, arc.RatioMinorMajor) - arc.StartAngle;
                if (arc.SweepAngle < 0.0f)
                {
                    arc.SweepAngle += 2.0f * (float)Math.PI;
                }
            }

            arc.Color = _color;
            arc.Thickness = _penWidth;
            if (_isPenBlack)
            {
                arc.ShapeFlag = IxtadorShapeFlags.IsPenStyleSet | IxtadorShapeFlags.IsSolid;
            }

            return arc;
        }

        /// <summary>
        /// Builds the arc with HandleArc, then a polyline from the end point to the box centre and
        /// back to the start point, closing the wedge. The values at offsets 10 to 16 are used here
        /// only to find that centre as midpoints.
        /// </summary>
        private IxtadorPath HandlePie(byte[] recordData)
        {
            float xBottom, xTop, yRight, yLeft;

            IxtadorPoint startPoint = new IxtadorPoint();
            IxtadorPoint endPoint = new IxtadorPoint();

            IxtadorPath pie = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.PathShape);
            IxtadorEllipticalArc ellArc = null;

            ellArc = HandleArc(recordData);

            endPoint.Y = YCoordinate(ConvertByteValueToInt(recordData, 2, 2));
            endPoint.X = (float)ConvertByteValueToInt(recordData, 4, 2);

            startPoint.Y = YCoordinate(ConvertByteValueToInt(recordData, 6, 2));
            startPoint.X = (float)ConvertByteValueToInt(recordData, 8, 2);

            yLeft = YCoordinate(ConvertByteValueToInt(recordData, 10, 2));
            xBottom = ConvertByteValueToInt(recordData, 12, 2);
            yRight = YCoordinate(ConvertByteValueToInt(recordData, 14, 2));
            xTop = ConvertByteValueToInt(recordData, 16, 2);

            IxtadorPolyline radialLine = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.PolylineShape);
            radialLine.Vertices.Add(new IxtadorPoint(endPoint.X, endPoint.Y));
            radialLine.Vertices.Add(new IxtadorPoint((xBottom + xTop) / 2.0f, (yRight + yLeft) / 2.0f));
            radialLine.Vertices.Add(new IxtadorPoint(startPoint.X, startPoint.Y));

            // The path begins at the arc's start point, so the arc subpath comes first and the
            // radial polyline follows.
            pie.StartPointOfPath = startPoint.Clone();
            pie.SubpathList.Add(new EllipticalArcSubpath(ellArc));
            pie.SubpathList.Add(new PolylineSubpath(radialLine));
            pie.Closed = true;
            pie.Color = _color;
            pie.Thickness = _penWidth;
            if (_isPenBlack)
            {
                pie.ShapeFlag = IxtadorShapeFlags.IsPenStyleSet | IxtadorShapeFlags.IsSolid;
            }
            return pie;
        }

        /// <summary>
        /// Builds the arc with HandleArc, then closes the shape with a straight polyline between
        /// the record's start and end points.
        /// </summary>
        private IxtadorPath HandleChord(byte[] recordData)
        {
            IxtadorPath chord = (IxtadorPath)ShapeFactory.CreateShape(IxtadorShapeType.PathShape);
            IxtadorPoint startPoint = new IxtadorPoint();
            IxtadorPoint endPoint = new IxtadorPoint();

            IxtadorEllipticalArc ellArc = HandleArc(recordData);
            startPoint.Y = YCoordinate(ConvertByteValueToInt(recordData, 6, 2));
            startPoint.X = (float)ConvertByteValueToInt(recordData, 8, 2);

            endPoint.Y = YCoordinate(ConvertByteValueToInt(recordData, 2, 2));
            endPoint.X = (float)ConvertByteValueToInt(recordData, 4, 2);

            chord.StartPointOfPath = startPoint.Clone();
            IxtadorPolyline polyLine = (IxtadorPolyline)ShapeFactory.CreateShape(IxtadorShapeType.PolylineShape);
            polyLine.Vertices.Add(new IxtadorPoint(startPoint.X, startPoint.Y));
            polyLine.Vertices.Add(new IxtadorPoint(endPoint.X, endPoint.Y));

            chord.SubpathList.Add(new EllipticalArcSubpath(ellArc));
            chord.SubpathList.Add(new PolylineSubpath(polyLine));
            chord.Closed = true;
            chord.Color = _color;
            chord.Thickness = _penWidth;
            if (_isPenBlack)
            {
                chord.ShapeFlag = IxtadorShapeFlags.IsPenStyleSet | IxtadorShapeFlags.IsSolid;
            }

            return chord;
        }

        /// <summary>
        /// Font record: height at 2, width at 4, escapement at 6, orientation at 8, weight at 10,
        /// eight single-byte fields at 12 to 19, then the face name from offset 20.
        /// </summary>
        private void HandleCreateFontIndirect(byte[] recordData)
        {
            char[] faceName = new char[32];
            int i = 20; //skip to the field containing the string
            int j = 0;

            _fontDetails = default(CreateFontIndirect);
            _fontDetails.Height = ConvertByteValueToInt(recordData, 2, 2);
            _fontDetails.Width = ConvertByteValueToInt(recordData, 4, 2);
            // Tenths of a degree to radians with the sign dropped: 900 gives 90° and 0.5π.
            // Escapement later becomes the text angle.
            _fontDetails.Escapement = Math.Abs((float)ConvertByteValueToInt(recordData, 6, 2)) / 10.0F * DegreeToRadian;
            _fontDetails.Orientation = Math.Abs((float)ConvertByteValueToInt(recordData, 8, 2)) / 10.0F * DegreeToRadian;
            // Only an orientation of exactly 0 or π/2 changes the vertical-writing flag; any other
            // angle keeps the previous setting.
            if (_fontDetails.Orientation == 0f)
            {
                _isWriteVertical = false;
            }
            else if (_fontDetails.Orientation == 0.5f * (float)Math.PI)
            {
                _isWriteVertical = true;
            }

            _fontDetails.Weight = ConvertByteValueToInt(recordData, 10, 2);
            _fontDetails.Italic = recordData[12];
            _fontDetails.Underline = recordData[13];
            _fontDetails.StrikeOut = recordData[14];
            _fontDetails.IfCharSet = recordData[15];
            _fontDetails.OutPrecision = recordData[16];
            _fontDetails.ClipPrecision = recordData[17];
            _fontDetails.Quality = recordData[18];
            _fontDetails.PitchAndFamily = recordData[19];
            // A negative height is made positive before it is mapped through
            // FileConversionUtil.MapAndGetTextHeight with the face name.
            _fontDetails.Height = _fontDetails.Height < 0 ? -1 * _fontDetails.Height : _fontDetails.Height;
            // Copies up to 31 bytes, each widened to a char. Copying stops when the next byte is
            // zero or the buffer ends, and the length so far becomes the name.
            while (i < recordData.Length && j < faceName.Length - 1)
            {
                faceName[j++] = (char)recordData[i++];
                if (i >= recordData.Length || recordData[i] == 0x00)
                {
                    break;
                }
            }
            faceName[j] = '\0';
            string fnName = new string(faceName, 0, j);
            // One fixed face-name string is replaced by another fixed string before the name is
            // used or cached.
            if (fnName == "\x0082\x004C\x0020\x0050\x30B4\x30B7\x30C3\x30AF")
            {
                fnName = "\x0082\x006C\x0020\x0050\x30B4\x30B7\x30C3\x30AF";
            }
            _fontDetails.FontFaceName = fnName;
            System.Drawing.FontStyle fs = System.Drawing.FontStyle.Regular;
            if (_fontDetails.Italic != 0)
            {
                fs = fs | System.Drawing.FontStyle.Italic;
            }
            // Bold is set only for a weight of exactly 700, so weights such as 600 or 800 stay
            // regular.
            if (_fontDetails.Weight == 700)
            {
                fs = fs | System.Drawing.FontStyle.Bold;
            }
            if (_fontDetails.Underline != 0)
            {
                fs = fs | System.Drawing.FontStyle.Underline;
            }
            if (_fontDetails.StrikeOut != 0)
            {
                fs = fs | System.Drawing.FontStyle.Strikeout;
            }
            _fontDetails.TextFontStyle = fs;
            _fontDetails.Height = FileConversionUtil.MapAndGetTextHeight(fnName, (float)_fontDetails.Height);

            // The font is stored in the object table so SelectObject can restore it later.
            GraphicObject go = default(GraphicObject);
            go.graphicHandle = GraphicHandle.CreateFontIndirect;
            go.fontRecord = _fontDetails;
            AddToGraphicObjectList(go);
        }

        /// <summary>
        /// Extra character spacing, kept raw and copied into every CharacterSetting as
        /// HorizontalCharGap.
        /// </summary>
        private void HandleSetTextCharExtra(byte[] recordData)
        {
            _horCharGap = ConvertByteValueToInt(recordData, 2, 2);
        }

        /// <summary>
        /// Decodes the alignment word into the horizontal and vertical alignment enums by trying
        /// every pair of candidate flags. For example, 6 gives horizontal candidates [2, 6] and
        /// vertical [0]: 2|0 fails and 6|0 matches, giving Center. Likewise 24 gives Baseline.
        /// </summary>
        private void HandleSetTextAlign(byte[] recordData)
        {
            bool hasRight = false;
            bool hasCenter = false;
            bool hasBottom = false;
            bool hasBaseline = false;
            bool isAligned = false;
            List<byte> horizontalFlags = new List<byte>();
            List<byte> verticalFlags = new List<byte>();
            _textAlignChanged = true;
            int textAlign = ConvertByteValueToInt(recordData, 2, 2);

            if ((textAlign & TaRight) == TaRight)
            {
                horizontalFlags.Add(TaRight);
                hasRight = true;
            }
            if ((textAlign & TaCenter) == TaCenter)
            {
                horizontalFlags.Add(TaCenter);
                hasCenter = true;
            }
            if (!hasRight && !hasCenter)
            {
                horizontalFlags.Add(0);
            }
            if ((textAlign & TaBottom) == TaBottom)
            {
                verticalFlags.Add(TaBottom);
                hasBottom = true;
            }
            if ((textAlign & TaBaseline) == TaBaseline)
            {
                verticalFlags.Add(TaBaseline);
                hasBaseline = true;
            }
            if (!hasBottom && !hasBaseline)
            {
                verticalFlags.Add(0);
            }
            // During vertical writing the update-current-position setting is left as it was.
            if (!_isWriteVertical)
            {
                if (textAlign != 0 && (textAlign & TaUpdateCp) == TaUpdateCp)
                {
                    _ignoreCurrentPosition = false;
                }
                else
                {
                    _ignoreCurrentPosition = true;
                }
            }

            // Only a pair whose OR equals the whole word counts. An odd word carrying TaUpdateCp
            // matches nothing, so both alignment enums keep their previous values.
            for (int i = 0; i < horizontalFlags.Count; i++)
            {
                for (int j = 0; j < verticalFlags.Count; j++)
                {
                    if ((horizontalFlags[i] | verticalFlags[j]) == textAlign)
                    {
                        switch (horizontalFlags[i])
                        {
                            case TaRight:
                                _textHorizontalAlign = TextHorizontalAlign.Right;
                                break;
                            case TaCenter:
                                _textHorizontalAlign = TextHorizontalAlign.Center;
                                break;
                            case 0:
                                _textHorizontalAlign = TextHorizontalAlign.Left;
                                break;
                        }
                        switch (verticalFlags[j])
                        {
                            case TaBottom:
                                _textVerticalAlign = TextVerticalAlign.Bottom;
                                break;
                            case TaBaseline:
                                _textVerticalAlign = TextVerticalAlign.Baseline;
                                break;
                            case 0:
                                _textVerticalAlign = TextVerticalAlign.Top;
                                break;
                        }
                        isAligned = true;
                        break;
                    }
                }
                if (isAligned)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// TextOut layout: character count at 2, string from 4, then y and x in the last four
        /// bytes. The location is shifted by font metrics and alignment, and the text becomes RTF
        /// or is queued for font substitution.
        /// </summary>
        private IxtadorText HandleTextOut(byte[] recordData)
        {
            float chAscent, chDescent, totHt;

            IxtadorShape shape = ShapeFactory.CreateShape(IxtadorShapeType.TextShape);
            IxtadorText textOut = (IxtadorText)shape;
            int length = Math.Abs(ConvertByteValueToInt(recordData, 2, 2));
            int totRecordLength = recordData.Length;
            IxtadorPoint textLocation = new IxtadorPoint();

            // Resets the native text engine, loads the current face, style and height, and
            // measures a fixed sample string from EmbeddedStrings to obtain ascent and descent. It
            // then finishes the text again so no state carries over.
            TextNativeMethods.FinishText();
            TextNativeMethods.SetDefaults();
            TextNativeMethods.SetFontFace(_fontDetails.FontFaceName);
            TextNativeMethods.SetFontStyle(_fontDetails.TextFontStyle);
            TextNativeMethods.SetTextHeight(_fontDetails.Height);
            TextNativeMethods.AppendCharacters(EmbeddedStrings.DecodeString(-668379488));
            CharacterLineGapInfo[] lineGaps = TextUtil.GetCharacterLineGaps();
            TextNativeMethods.FinishText();
            // Metrics are divided by IntegerScale, and descent is negated.
            chAscent = lineGaps[0].Ascent / TextNativeMethods.IntegerScale * 1f;
            chDescent = lineGaps[0].Decent / TextNativeMethods.IntegerScale * -1f;
            totHt = chAscent;

            textOut.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.ExceTextOut);
            textOut.TextAngle = (float)_fontDetails.Escapement;

            textLocation.X = (float)ConvertByteValueToInt(recordData,
                                   totRecordLength - 2, 2);
            // The y start is offset by the ascent before any alignment correction.
            textLocation.Y = YCoordinate(ConvertByteValueToInt(recordData,
                                     totRecordLength - 4, 2)) + totHt;

            // Offsets apply only when alignment changed since the last text or update-CP is off.
            // Top subtracts ascent plus descent, Bottom adds a quarter of ascent minus descent,
            // and Baseline keeps the ascent offset. Horizontal alignment is copied only here.
            if (_textAlignChanged || _ignoreCurrentPosition)
            {
                if (_textVerticalAlign == TextVerticalAlign.Top)
                {
                    textLocation.Y -= totHt + chDescent;
                }
                else if (_textVerticalAlign == TextVerticalAlign.Bottom)
                {
                    textLocation.Y += 0.25f * (chAscent - chDescent);
                }
                textOut.HorizontalAlign = _textHorizontalAlign;
                _textAlignChanged = false;
            }
            textOut.SetLocation(textLocation);

            // The box height is the mapped font height from the last font record, not a measured
            // value.
            textOut.TextBoxHeight = (float)_fontDetails.Height;
            // The string starts right after the count word.
            int copy = 4;
            textOut.Text = GetText(recordData, length, copy, textOut);
            return textOut;
        }

        /// <summary>
        /// ExtTextOut layout: y at 2, x at 4, count at 6, options at 8, an optional rectangle, then
        /// the string. Location, metrics and alignment follow the same steps as HandleTextOut.
        /// </summary>
        private IxtadorText HandleExtTextOut(byte[] recordData)
        {
            float chAscent, chDescent, totHt;

            IxtadorShape shape = ShapeFactory.CreateShape(IxtadorShapeType.TextShape);
            IxtadorText textOut = (IxtadorText)shape;
            int length = Math.Abs(ConvertByteValueToInt(recordData, 6, 2));
            int options = ConvertByteValueToInt(recordData, 8, 2);
            // The string offset depends on whether the options carry a rectangle.
            int copy = GetStringOffset(options);
            IxtadorPoint textLocation = new IxtadorPoint();

            TextNativeMethods.FinishText();
            TextNativeMethods.SetDefaults();
            TextNativeMethods.SetFontFace(_fontDetails.FontFaceName);
            TextNativeMethods.SetFontStyle(_fontDetails.TextFontStyle);
            TextNativeMethods.SetTextHeight(_fontDetails.Height);
            TextNativeMethods.AppendCharacters(EmbeddedStrings.DecodeString(-668379488));
            CharacterLineGapInfo[] lineGaps = TextUtil.GetCharacterLineGaps();
            TextNativeMethods.FinishText();
            // Here the metrics are divided by a fixed 10000 instead of IntegerScale.
            chAscent = lineGaps[0].Ascent / 10000f;
            chDescent = lineGaps[0].Decent / 10000f * -1f;
            totHt = chAscent;

            textOut.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.ExceTextOut);
            textOut.TextAngle = (float)_fontDetails.Escapement;

            textLocation.X = (float)ConvertByteValueToInt(recordData, 4, 2);
            textLocation.Y = YCoordinate(ConvertByteValueToInt(recordData, 2, 2)) + totHt;

            if (_textAlignChanged || _ignoreCurrentPosition)
            {
                if (_textVerticalAlign == TextVerticalAlign.Top)
                {
                    textLocation.Y -= totHt + chDescent;
                }
                else if (_textVerticalAlign == TextVerticalAlign.Bottom)
                {
                    textLocation.Y += 0.25f * (chAscent - chDescent);
                }
                textOut.HorizontalAlign = _textHorizontalAlign;
                _textAlignChanged = false;
            }
            textOut.SetLocation(textLocation);

            textOut.TextBoxHeight = (float)_fontDetails.Height;
            textOut.Text = GetText(recordData, length, copy, textOut);
            return textOut;
        }

        /// <summary>
        /// Extent stored as y at 2, x at 4. Translation recomputes scale and offsets immediately,
        /// so only shapes read afterwards are affected.
        /// </summary>
        private void HandleSetWindowExtension(byte[] recordData)
        {
            _windowExtent[0] = ConvertByteValueToInt(recordData, 4, 2);
            _windowExtent[1] = ConvertByteValueToInt(recordData, 2, 2);
            Translation();
        }

        private void HandleSetViewPortExtension(byte[] recordData)
        {
            _viewportExtent[0] = ConvertByteValueToInt(recordData, 4, 2);
            _viewportExtent[1] = ConvertByteValueToInt(recordData, 2, 2);
            Translation();
        }

        /// <summary>
        /// Multiplies each viewport axis by numerator over denominator; for example, extent 1000
        /// with 3/2 becomes 1500. A zero denominator leaves that axis unchanged.
        /// </summary>
        private void HandleScaleViewPortExtension(byte[] recordData)
        {
            int yDenominator = ConvertByteValueToInt(recordData, 2, 2);
            int yNumerator = ConvertByteValueToInt(recordData, 4, 2);
            int xDenominator = ConvertByteValueToInt(recordData, 6, 2);
            int xNumerator = ConvertByteValueToInt(recordData, 8, 2);
            if (xDenominator != 0)
            {
                _viewportExtent[0] = _viewportExtent[0] * xNumerator / xDenominator;
            }
            if (yDenominator != 0)
            {
                _viewportExtent[1] = _viewportExtent[1] * yNumerator / yDenominator;
            }
            Translation();
        }

        /// <summary>
        /// Same as the viewport version, applied to the window extent.
        /// </summary>
        private void HandleScaleWindowExtension(byte[] recordData)
        {
            int yDenominator = ConvertByteValueToInt(recordData, 2, 2);
            int yNumerator = ConvertByteValueToInt(recordData, 4, 2);
            int xDenominator = ConvertByteValueToInt(recordData, 6, 2);
            int xNumerator = ConvertByteValueToInt(recordData, 8, 2);
            if (xDenominator != 0)
            {
                _windowExtent[0] = _windowExtent[0] * xNumerator / xDenominator;
            }
            if (yDenominator != 0)
            {
                _windowExtent[1] = _windowExtent[1] * yNumerator / yDenominator;
            }
            Translation();
        }

        /// <summary>
        /// Recomputes the offsets with the current scales: window origin (100, 50), viewport origin
        /// 0 and scale 1/96 give about (-1.0417, -0.5208). The scales themselves are not
        /// recomputed.
        /// </summary>
        private void HandleSetWindowOrigin(byte[] recordData)
        {
            _windowOrigin.X = (float)ConvertByteValueToInt(recordData, 4, 2);
            _windowOrigin.Y = (float)ConvertByteValueToInt(recordData, 2, 2);
            _xTranslation = (-1.0f * _windowOrigin.X * _xScale) + (_viewportOrigin.X / (96.0f));
            _yTranslation = (-1.0f * _windowOrigin.Y * _yScale) + (_viewportOrigin.Y / (96.0f));
        }

        /// <summary>
        /// Uses the same formula as the window-origin handler, with viewport origins divided by a
        /// fixed 96.
        /// </summary>
        private void HandleSetViewPortOrigin(byte[] recordData)
        {
            _viewportOrigin.X = (float)ConvertByteValueToInt(recordData, 4, 2);
            _viewportOrigin.Y = (float)ConvertByteValueToInt(recordData, 2, 2);
            _xTranslation = (-1.0f * _windowOrigin.X * _xScale) + (_viewportOrigin.X / (96.0f));
            _yTranslation = (-1.0f * _windowOrigin.Y * _yScale) + (_viewportOrigin.Y / (96.0f));
        }

        /// <summary>
        /// Snapshots fill flag, pen colour and width, font, translation and scale. Pen visibility,
        /// brush hollowness, alignment and origins are not part of the snapshot.
        /// </summary>
        private void HandleSaveDeviceContext()
        {
            State stateObject = default(State);
            stateObject.FilledPolygon = _isBrushFill;
            stateObject.PenColor = _color;
            stateObject.FontDetails = _fontDetails;
            stateObject.PenWidth = _penWidth;
            stateObject.XMove = _xTranslation;
            stateObject.YMove = _yTranslation;
            stateObject.XScale = _xScale;
            stateObject.YScale = _yScale;
            _stateList.Add(stateObject);
            _stateListEndIndex++;
        }

        /// <summary>
        /// The relative value must be negative to pop. After two saves the index is 2; a restore of
        /// -1 reads _stateList[1], the latest save, then removes that entry. A restore of -2 reads
        /// entry 0 and removes both.
        /// </summary>
        private void HandleRestoreDeviceContext(byte[] recordData)
        {
            int relativeDCPosition = ConvertByteValueToInt(recordData, 2, 2);
            int currentDC = _stateListEndIndex;
            _stateListEndIndex = currentDC + relativeDCPosition;
            State state = _stateList[_stateListEndIndex];
            _isBrushFill = state.FilledPolygon;
            _color = state.PenColor;
            _fontDetails = state.FontDetails;
            _penWidth = state.PenWidth;
            _xTranslation = state.XMove;
            _yTranslation = state.YMove;
            _xScale = state.XScale;
            _yScale = state.YScale;
            for (int i = 0; i < System.Math.Abs(relativeDCPosition); i++)
            {
                _stateList.RemoveAt(currentDC - 1);
                currentDC--;
            }
        }

        /// <summary>
        /// Makes a stored pen, brush or font current again. Indices outside the table, and palette
        /// or region entries, change nothing.
        /// </summary>
        private void HandleSelectObject(byte[] recordData)
        {
            int index = ConvertByteValueToInt(recordData, 2, 2);
            if (index < _objectList.Count && index >= 0)
            {
                GraphicObject go;
                go = _objectList[index];

                switch (go.graphicHandle)
                {
                    case GraphicHandle.CreatePenIndirect:
                        {
                            _color = go.color;
                            _penWidth = go.width;
                            _isPenBlack = go.invisible;
                            break;
                        }
                    case GraphicHandle.CreateBrushIndirect:
                        _isBrushFill = go.filled;
                        break;
                    case GraphicHandle.CreateFontIndirect:
                        _fontDetails = go.fontRecord;
                        break;
                }
            }
        }

        /// <summary>
        /// Marks the slot as free for reuse. The old entry stays in the table until a new object
        /// overwrites it.
        /// </summary>
        private void HandleDeleteObject(byte[] recordData)
        {
            int objectIndex = ConvertByteValueToInt(recordData, 2, 2);
            _graphicListIndicesOfGOMove.Add(objectIndex);
            _graphicListIndicesOfGOMove.Sort();
        }

        /// <summary>
        /// Sets inches per logical unit for the fixed modes: 0.001 for HiEnglish, 0.01 mm for
        /// HiMetric, 0.01 for LoEnglish, 0.1 mm for LoMetric, 1/1440 for twips and 1/96 for text. Y
        /// runs bottom to top except in text, anisotropic and isotropic modes, whose scale
        /// Translation derives from the extents.
        /// </summary>
        private void HandleSetMappingMode(byte[] recordData)
        {
            MapModeOfFile = (MapMode)ConvertByteValueToInt(recordData, 2, 2);
            YAxisOrientation = YAxisOrientation.BottomToTop;

            switch (MapModeOfFile)
            {
                case MapMode.MMAnisoTropic:
                    YAxisOrientation = YAxisOrientation.TopToBottom;
                    break;
                case MapMode.MMIsoTropic:
                    YAxisOrientation = YAxisOrientation.TopToBottom;
                    break;
                case MapMode.MmhiEnglish:
                    _xScale = 0.001f;
                    _yScale = _xScale;
                    break;
                case MapMode.MmhiMetric:
                    _xScale = 0.0003937f;
                    _yScale = _xScale;
                    break;
                case MapMode.MmloEnglish:
                    _xScale = 0.01f;
                    _yScale = _xScale;
                    break;
                case MapMode.MMLOMetric:
                    _xScale = 0.003937f;
                    _yScale = _xScale;
                    break;
                case MapMode.MMTwips:
                    _xScale = 1f / 1440f;
                    _yScale = _xScale;
                    break;
                case MapMode.MMText:
                    _xScale = 1f / 96f;
                    _yScale = _xScale;
                    YAxisOrientation = YAxisOrientation.TopToBottom;
                    break;
            }

            // A scale below 0.0001 in magnitude falls back to 1. HiMetric's 0.0003937 squared is
            // about 1.55e-7, so it is kept.
            if ((_xScale * _xScale) < 1E-08)
            {
                _xScale = 1;
            }
            if ((_yScale * _yScale) < 1E-08)
            {
                _yScale = 1;
            }
        }

        /// <summary>
        /// Brush record: style at 2, colour at 4 to 6. An odd style or pure white marks the brush
        /// hollow, and white also clears filling. A non-hollow brush turns filling on; a hollow one
        /// from style alone keeps the previous fill flag.
        /// </summary>
        private void HandleCreateBrushIndirect(byte[] recordData)
        {
            int brushStyle = ConvertByteValueToInt(recordData, 2, 2);
            if ((brushStyle & 1) == 1)
            {
                _isBrushHollow = true;
            }
            else
            {
                _isBrushHollow = false;
            }

            int red = ConvertByteValueToInt(recordData, 4, 1);
            int green = ConvertByteValueToInt(recordData, 5, 1);
            int blue = ConvertByteValueToInt(recordData, 6, 1);
            if (red == 255 && green == 255 && blue == 255)
            {
                _isBrushHollow = true;
                _isBrushFill = false;
            }
            if (!_isBrushHollow)
            {
                _isBrushFill = true;
            }

            // The stored entry records the fill flag as it stands after these rules.
            GraphicObject go = default(GraphicObject);
            go.graphicHandle = GraphicHandle.CreateBrushIndirect;
            go.filled = _isBrushFill;
            AddToGraphicObjectList(go);
        }

        /// <summary>
        /// A placeholder entry that only takes a table slot, keeping later indices aligned.
        /// </summary>
        private void AddPaletteObject()
        {
            GraphicObject go = default(GraphicObject);
            go.graphicHandle = GraphicHandle.CreatePalette;
            AddToGraphicObjectList(go);
        }

        private void AddPatternBrushObject()
        {
            GraphicObject go = default(GraphicObject);
            go.graphicHandle = GraphicHandle.CreateBrushIndirect;
            AddToGraphicObjectList(go);
        }

        private void AddRegionObject()
        {
            GraphicObject go = default(GraphicObject);
            go.graphicHandle = GraphicHandle.CreateRegion;
            AddToGraphicObjectList(go);
        }

        /// <summary>
        /// Reuses the lowest freed index if any, otherwise appends. For example, after deleting
        /// objects 3 and 1, the next two created objects land in 1 and then 3.
        /// </summary>
        private void AddToGraphicObjectList(GraphicObject stateObject)
        {
            if (_graphicListIndicesOfGOMove.Count > 0)
            {
                _objectList[_graphicListIndicesOfGOMove[0]] = stateObject;
                _graphicListIndicesOfGOMove.RemoveAt(0);
            }
            else
            {
                _objectList.Add(stateObject);
            }
        }

        /// <summary>
        /// Called after every extent change. A negative y extent switches y to bottom-to-top and
        /// nothing here switches it back. In anisotropic mode, viewport 960×480 over window 100×100
        /// gives scales 0.1 and 0.05; isotropic mode uses 0.05 for both.
        /// </summary>
        private void Translation()
        {
            if (_viewportExtent[1] < 0 || _windowExtent[1] < 0)
            {
                YAxisOrientation = YAxisOrientation.BottomToTop;
            }
            if (MapModeOfFile == MapMode.MMAnisoTropic || MapModeOfFile == MapMode.MMIsoTropic)
            {
                if (_windowExtent[0] != 0)
                {
                    _xScale = System.Math.Abs(_viewportExtent[0]) / System.Math.Abs(_windowExtent[0]);
                    _xScale /= (96.0f);
                }
                if (_windowExtent[1] != 0)
                {
                    _yScale = System.Math.Abs(_viewportExtent[1]) / System.Math.Abs(_windowExtent[1]);
                    _yScale /= (96.0f);
                }
            }

            if (MapModeOfFile == MapMode.MMIsoTropic)
            {
                _xScale = System.Math.Min(_yScale, _xScale);
                _yScale = _xScale;
            }

            // Offsets are recomputed with the new scales, then the tiny-scale guard runs after
            // them.
            _xTranslation = (-1.0f * _windowOrigin.X * _xScale) + (_viewportOrigin.X / (96.0f));
            _yTranslation = (-1.0f * _windowOrigin.Y * _yScale) + (_viewportOrigin.Y / (96.0f));

            if ((_xScale * _xScale) < 1E-08)
            {
                _xScale = 1;
            }
            if ((_yScale * _yScale) < 1E-08)
            {
                _yScale = 1;
            }
        }

        /// <summary>
        /// Builds one elliptical arc with axis angle 0. Its ratio is minor over major, and it
        /// sweeps counter-clockwise by reachedAngle minus startAngle; from π/2 to π that is π/2.
        /// The current pen colour, width and flag are applied.
        /// </summary>
        private IxtadorEllipticalArc GetEllipticalArc(IxtadorPoint centerPoint, float minorLength, float majorLength,
            float startAngle, float reachedAngle)
        {
            IxtadorShape shape = ShapeFactory.CreateShape(IxtadorShapeType.EllipticalArcShape);
            IxtadorEllipticalArc arc = (IxtadorEllipticalArc)shape;
            arc.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.EllipticalArc);
            arc.CenterPoint.X = centerPoint.X;
            arc.CenterPoint.Y = centerPoint.Y;
            arc.AxisAngle = 0.0f;

            arc.MajorLength = majorLength;
            arc.RatioMinorMajor = minorLength / majorLength;

            // count arc in anticlockwise direction
            arc.StartAngle = startAngle;
            arc.SweepAngle = reachedAngle - startAngle;
            arc.Color = _color;
            arc.Thickness = _penWidth;
            if (_isPenBlack)
            {
                arc.ShapeFlag = IxtadorShapeFlags.IsPenStyleSet | IxtadorShapeFlags.IsSolid;
            }

            return arc;
        }

        /// <summary>
        /// Returns 18 when a clip or opaque rectangle follows the options word, else 10. Options
        /// 0x0004 therefore put the string at byte 18.
        /// </summary>
        private static int GetStringOffset(int dwOptions)
        {
            int byteCount;
            if ((dwOptions & (EtoClipped | EtoOpaque)) != 0)
            {
                byteCount = 18;
            }
            else
            {
                byteCount = 10;
            }

            return byteCount;
        }

        /// <summary>
        /// Returns atan(tan θ × ratio), shifted into θ's half-turn. For θ = π/4 and ratio 0.5 it
        /// returns atan(0.5) ≈ 0.4636; for θ = 3π/4 it returns π + atan(-0.5) ≈ 2.678. Inputs from
        /// HandleArc are already in the range 0 to 2π.
        /// </summary>
        private static float Translate(float angleInRad, float maxMinRatio)
        {
            maxMinRatio = 1.0f / maxMinRatio;

            if ((angleInRad >= 0.0) && (angleInRad <= (float)(System.Math.PI / 2.0)))
            {
                return (float)(System.Math.Atan(System.Math.Tan(angleInRad) / maxMinRatio));
            }
            else if ((angleInRad > (float)(System.Math.PI / 2.0)) &&
                     (angleInRad <= System.Math.PI))
            {
                return (float)((float)System.Math.PI + (System.Math.Atan(System.Math.Tan(angleInRad) / maxMinRatio)));
            }
            else if (((angleInRad > (float)(System.Math.PI)) &&
                      (angleInRad <= (float)(3.0 * System.Math.PI / 2.0))) ||
                     ((angleInRad > (float)(-System.Math.PI)) &&
                      (angleInRad <= (float)(-System.Math.PI / 2.0))))
            {
                return (float)((System.Math.Atan(System.Math.Tan(angleInRad) / maxMinRatio)) +
                                             (float)System.Math.PI);
            }
            else
            {
                return (float)(System.Math.Atan(System.Math.Tan(angleInRad) / maxMinRatio) + 2.0f * (float)System.Math.PI);
            }
        }

        /// <summary>
        /// Builds one CharacterSetting per byte starting at offset copy, each byte widened to a
        /// char and given the current font, height, style and gap. The result is RTF when the face
        /// exists; otherwise it is empty and the text is queued for FontSubstitution.
        /// </summary>
        private string GetText(byte[] recordData, int length, int copy, IxtadorText text)
        {
            string returned = string.Empty;
            bool isFontAvailable = false;

            CharacterSetting cs;
            List<CharacterSetting> chars = new List<CharacterSetting>();
            for (int i = 0; i < length; i++)
            {
                cs = new CharacterSetting();
                cs.Character = (char)recordData[copy + i];
                cs.FontFaceName = _fontDetails.FontFaceName.Trim();
                cs.TextHeight = (float)_fontDetails.Height;
                cs.FontStyle = _fontDetails.TextFontStyle;
                cs.CharacterRotation = 0.0f;
                cs.HorizontalCharGap = (float)_horCharGap;
                chars.Add(cs);
            }
            // Each face name is checked with IsFontExist at most once. A name already in the
            // unavailable list skips the check and stays unavailable.
            if (!_availableFontList.Contains(_fontDetails.FontFaceName))
            {
                if (!_unavailableFontList.Contains(_fontDetails.FontFaceName))
                {
                    if (FileConversionUtil.IsFontExist(_fontDetails.FontFaceName))
                    {
                        isFontAvailable = true;
                        _availableFontList.Add(_fontDetails.FontFaceName);
                    }
                    else
                    {
                        _unavailableFontList.Add(_fontDetails.FontFaceName);
                    }
                }
            }
            else
            {
                isFontAvailable = true;
            }

            if (!isFontAvailable)
            {
                UnprocessedText unprocessedText = new UnprocessedText(text, chars);
                _unprocessedTextList.Add(unprocessedText);
            }
            else
            {
                RtfGenerator rtfGen = new RtfGenerator();
                returned = rtfGen.GenerateRtf(chars);
            }
            return returned;
        }
    }
}
