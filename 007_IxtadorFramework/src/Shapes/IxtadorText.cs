using System;
using System.IO;

using Ixtador.Framework.Serialize;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes
{
    //Text Shape
    public class IxtadorText : IxtadorShape, IBinarySerializable
    {
        private String _text;
        private IxtadorPoint _location;
        private float _textBoxHeight;
        private float _textBoxWidth;
        private float _scaleX;
        private float _scaleY;
        private float _textAngle;
        private float _italicAngle;
        private TextHorizontalAlign _textHorAlign;
        private TextVerticalAlign _textVerAlign;
        private bool _wordWrap;
        private float _lineSpace;
        private TextLineSpaceStyle _lineSpaceStyle;

        private Int32[] _loadedData;
        private bool _loadedDataInvalidated;
        private IxtadorPoint _cbnLowerLeft;
        private IxtadorPoint _cbnUpperRight;
        private CursorPosition[] _cursorPositions;
        private MarkingOrder _markingOrder;

        public IxtadorText()
            : base()
        {
            _loadedDataInvalidated = true;
            _location = new IxtadorPoint();
            _scaleX = 1.0f;
            _scaleY = 1.0f;
            _textVerAlign = TextVerticalAlign.Top;
            _textHorAlign = TextHorizontalAlign.Left;
            _lineSpace = 1.0f;
            // The property setters are used here instead of the fields; LineSpaceStyle also marks
            // the data dirty, which the flag set above already did.
            LineSpaceStyle = TextLineSpaceStyle.Factor;
            _cbnLowerLeft = new IxtadorPoint();
            _cbnUpperRight = new IxtadorPoint();
            MarkingOrder = MarkingOrder.OutlineBeforeHatch;
        }

        /// <summary>
        /// Height of the text in mm.
        /// </summary>
        public float TextBoxHeight
        {
            get { return _textBoxHeight; }
            set
            {
                // Setting the same height again skips invalidation, so an unchanged value never
                // triggers a rebuild.
                if (_textBoxHeight != value)
                {
                    _textBoxHeight = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Width of the text in mm.
        /// </summary>
        public float TextBoxWidth
        {
            get { return _textBoxWidth; }
            set
            {
                if (_textBoxWidth != value)
                {
                    _textBoxWidth = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Horizontal scale will multiply the X-dimensions of all the vectors that make up the text.
        /// </summary>
        public float ScaleX
        {
            // ScaleX does not invalidate the loaded data, so changing it alone never regenerates
            // the vectors; scaling is not passed to GetTextData.
            get { return _scaleX; }
            set
            {
                _scaleX = value;
            }
        }

        /// <summary>
        /// Vertical scale will multiply the Y-dimensions of all the vectors that make up the text.
        /// </summary>
        public float ScaleY
        {
            // ScaleY, like ScaleX, leaves the loaded data as it is and is not an input to
            // GetTextData.
            get { return _scaleY; }
            set
            {
                _scaleY = value;
            }
        }

        /// <summary>
        /// Text to mark.
        /// </summary>
        public String Text
        {
            get { return _text; }
            set
            {
                // The string comparison is by value, so assigning equal text does not rebuild the
                // data.
                if (_text != value)
                {
                    _text = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Location point for the upper left corner of the first character in the text box. 
        /// The location is relative to the upper left corner of the field(not the text).
        /// </summary>
        public IxtadorPointReadOnly Location
        {
            get { return _location.AsReadOnly(); }
        }

        /// <summary>
        /// Angle of rotation of every character of the text around its center. [-360, 360].
        /// </summary>
        public float TextAngle
        {
            // TextAngle is not an input to GetTextData and does not invalidate the loaded data.
            get { return _textAngle; }
            set { _textAngle = value; }
        }

        /// <summary>
        /// Angle of italic skew in the X dimension measured in degrees[-85, 85].
        /// <para>If a letter is completely oblique then the angle will be 85</para>
        /// </summary>
        public float ItalicAngle
        {
            // ItalicAngle is not an input to GetTextData and does not invalidate the loaded data.
            get { return _italicAngle; }
            set { _italicAngle = value; }
        }

        /// <summary>
        /// The horizontal alignment of the text to its text box (left, right, center or full).
        /// </summary>
        public TextHorizontalAlign HorizontalAlign
        {
            get { return _textHorAlign; }
            set
            {
                if (_textHorAlign != value)
                {
                    _textHorAlign = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Vertical alignment of the text to its text box (top, middle, bottom).
        /// </summary>
        public TextVerticalAlign VerticalAlign
        {
            get { return _textVerAlign; }
            set
            {
                if (_textVerAlign != value)
                {
                    _textVerAlign = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// If all the text can't fit on one line wrap it to another or not.
        /// </summary>
        public bool WordWrap
        {
            get { return _wordWrap; }
            set
            {
                if (_wordWrap != value)
                {
                    _wordWrap = value;
                    InvalidateLoadedData();
                }
            }
        }
        
        /// <summary>
        /// Returns the lower left point that corresponds to coordinates that
        /// would mark a rectangle around the text.
        /// <para>Note: These coordinates are not markable coordinates.</para>
        /// </summary>
        public IxtadorPointReadOnly CbnLowerLeft
        {
            get
            {
                // Reading the bounds forces a rebuild first, so this getter can run the full text
                // layout.
                UpdateLoadedData();
                if (_cbnLowerLeft != null)
                {
                    return _cbnLowerLeft.AsReadOnly();
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Returns the upper right point that corresponds to coordinates that
        /// would mark a rectangle around the text.
        /// <para>Note: These coordinates are not markable coordinates.</para>
        /// </summary>
        public IxtadorPointReadOnly CbnUpperRight
        {
            get
            {
                // Reading the bounds forces a rebuild first, so this getter can run the full text
                // layout.
                UpdateLoadedData();
                if (_cbnUpperRight != null)
                {
                    return _cbnUpperRight.AsReadOnly();
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// A enumeration value that specifies how the <see cref="LineSpace"/> is used to space the lines of text.
        /// </summary>
        public TextLineSpaceStyle LineSpaceStyle
        {
            get { return _lineSpaceStyle; }
            set
            {
                _lineSpaceStyle = value;
                InvalidateLoadedData();
            }
        }

        /// <summary>
        /// Gets or sets the text line spacing.
        /// </summary>
        public float LineSpace
        {
            get { return _lineSpace; }
            set
            {
                _lineSpace = value;
                InvalidateLoadedData();
            }
        }

        /// <summary>
        /// A enumeration value that specifies the marking order for hatch and outline.
        /// </summary>
        public MarkingOrder MarkingOrder
        {
            // MarkingOrder chooses the TtfReturnType used in UpdateLoadedData, so changing it
            // marks the data dirty.
            get { return _markingOrder; }
            set
            {
                if (_markingOrder != value)
                {
                    _markingOrder = value;
                    InvalidateLoadedData();
                }
            }
        }

        #region Serialization
        private void DeserializeLegacy(BinaryReader reader, float serializeVersion)
        {
            // Versions above 10.02 read nothing here; Deserialize routes only 10.02 and below to
            // this method.
            if ( serializeVersion <= 10.02f )
            {
                base.Deserialize(reader, serializeVersion);
                // Legacy data stores the text as a presence flag followed by a BinaryReader
                // string, unlike later versions, which use SerializeHelper.
                bool stringSerialized = reader.ReadBoolean();
                if (stringSerialized)
                {
                    _text = reader.ReadString();
                }
                else
                {
                    _text = null;
                }
                bool locationSerialized = reader.ReadBoolean();
                if (locationSerialized)
                {
                    // The stored point is read into the existing _location object, so this needs
                    // _location to be non-null, which holds only while no earlier load has nulled
                    // it.
                    _location.Deserialize(reader);
                }
                else
                {
                    // A false flag leaves _location null, and a later SetLocation or BasePoint
                    // then works on a null point.
                    _location = null;
                }
                _textBoxHeight = reader.ReadSingle();
                _textBoxWidth = reader.ReadSingle();
                _textAngle = reader.ReadSingle();
                _scaleX = reader.ReadSingle();
                _scaleY = reader.ReadSingle();
                _italicAngle = reader.ReadSingle();
                _textHorAlign = (TextHorizontalAlign)reader.ReadInt32();
                _textVerAlign = (TextVerticalAlign)reader.ReadInt32();
                _wordWrap = reader.ReadBoolean();
                _lineSpace = reader.ReadSingle();
                _lineSpaceStyle = (TextLineSpaceStyle)reader.ReadInt32();
            }
        }

        private void SerializeLegacy(BinaryWriter writer, float serializeVersion)
        {
            // Versions above 10.02 write nothing here; Serialize routes only 10.02 and below to
            // this method.
            if (serializeVersion <= 10.02f)
            {
                base.Serialize(writer, serializeVersion);
                if (_text != null)
                {
                    writer.Write(true);
                    writer.Write(_text);
                }
                else
                {
                    writer.Write(false);
                }
                if (_location == null)
                {
                    writer.Write(false);
                }
                else
                {
                    writer.Write(true);
                    _location.Serialize(writer);
                }
                writer.Write(_textBoxHeight);
                writer.Write(_textBoxWidth);
                writer.Write(_textAngle);
                writer.Write(_scaleX);
                writer.Write(_scaleY);
                writer.Write(_italicAngle);
                writer.Write((int)_textHorAlign);
                writer.Write((int)_textVerAlign);
                writer.Write(_wordWrap);
                writer.Write(_lineSpace);
                writer.Write((int)_lineSpaceStyle);
            }
        }
        #endregion

        public override IxtadorPointReadOnly BasePoint
        {
            // A new read-only wrapper is made on every call from the current _location.
            get { return new IxtadorPointReadOnly(_location); }
        }

        protected override void CopyShape(IxtadorShape sourceShape)
        {
            IxtadorText sourceText = (IxtadorText)sourceShape;
            // The location is copied into this shape's own point rather than shared, so later
            // edits to the source do not move this text.
            SetLocation(sourceText.Location.ToIxtadorPoint());
            TextBoxHeight = sourceText.TextBoxHeight;
            TextBoxWidth = sourceText.TextBoxWidth;
            TextAngle = sourceText.TextAngle;
            ScaleX = sourceText.ScaleX;
            ScaleY = sourceText.ScaleY;
            Text = sourceText.Text;
            WordWrap = sourceText.WordWrap;
            HorizontalAlign = sourceText.HorizontalAlign;
            VerticalAlign = sourceText.VerticalAlign;
            LineSpace = sourceText.LineSpace;
            LineSpaceStyle = sourceText.LineSpaceStyle;
            ItalicAngle = sourceText.ItalicAngle;
            MarkingOrder = sourceText.MarkingOrder;
            // This is needed because ScaleX, ScaleY and angles are set without
            // invalidating, and the equal-value checks can skip invalidation for the rest.
            InvalidateLoadedData();
        }

        public override IxtadorShapeType ShapeType
        {
            get { return IxtadorShapeType.Text; }
        }

        /// <summary>
        /// Invalidates the loaded shape data.
        /// Set on any call that affects the final text box mark data.
        /// (ie. setting text, char gap, text location, scale etc)
        /// </summary>
        public void InvalidateLoadedData()
        {
            _loadedDataInvalidated = true;
        }

        /// <summary>
        /// Regenerates the markable data for any 'dirty' text objects.
        /// </summary>
        public void UpdateLoadedData()
        {
            // The cached vectors, caret positions and bounds are rebuilt only while the dirty flag
            // is set, so every setter that changes the layout must call InvalidateLoadedData or
            // the old data keeps being returned.
            if (_loadedDataInvalidated)
            {
                // OutlineAndHatch is used only when MarkingOrder matches none of the four cases
                // below; OutlineBeforeHatch, the constructor default, maps to OutlineOffsetHatch
                // instead.
                TtfReturnType returnData = TtfReturnType.OutlineAndHatch;
                if (this.MarkingOrder == MarkingOrder.HatchBeforeOutline)
                {
                    returnData = TtfReturnType.HatchAndOutline;
                }
                else if (this.MarkingOrder == MarkingOrder.HatchOnly)
                {
                    returnData = TtfReturnType.HatchOnly;
                }
                else if (this.MarkingOrder == MarkingOrder.OutlineBeforeHatch)
                {
                    returnData = TtfReturnType.OutlineOffsetHatch;
                }
                else if (this.MarkingOrder == MarkingOrder.OutlineOnly)
                {
                    returnData = TtfReturnType.OutlineOnly;
                }

                // Sixteen floats are handed to GetTextData as an output buffer; their contents are
                // not read here.
                float[] actualTbwh = new float[16];
                _loadedData = TextUtil.GetTextData(_text, _textBoxWidth, _textBoxHeight,
                    _textHorAlign, _textVerAlign, _wordWrap, _lineSpace, _lineSpaceStyle, actualTbwh, returnData);

                float actualTbHeight;
                // The caret positions are fetched right after GetTextData and take no text
                // arguments, so this call must stay directly after it for the positions to match
                // the same text.
                _cursorPositions = TextUtil.GetCaretPositionData(out actualTbHeight);

                IxtadorPoint min = new IxtadorPoint();
                IxtadorPoint max = new IxtadorPoint();
                // When Boundary fails, both corners become null and CbnLowerLeft and CbnUpperRight
                // then return null, so callers must handle a missing bounding box.
                bool success = LogoUtil.Boundary(_loadedData, min, max);
                if (success)
                {
                    _cbnLowerLeft = min;
                    _cbnUpperRight = max;
                }
                else
                {
                    _cbnLowerLeft = null;
                    _cbnUpperRight = null;
                }

                // The flag is cleared only after all three results are stored, so if a call above
                // throws the next access tries the rebuild again.
                _loadedDataInvalidated = false;
            }
        }

        /// <summary>
        /// Gets pointer to internal text mark data.
        /// <para>Loads any changes to the text data if the data has become dirty.</para>
        /// </summary>
        /// <returns>Returns pointer to internal text mark data.</returns>
        public Int32[] GetLoadedData()
        {
            // The returned array is the internal cache itself, so changes to it by the caller
            // alter what this shape marks until the next rebuild.
            UpdateLoadedData();
            return _loadedData;
        }

        /// <summary>
        /// Gets the pointer to internal cursor positions for this text.
        /// </summary>
        /// <returns>Returns array of cursor positions.</returns>
        public CursorPosition[] GetCursorPositionData()
        {
            // The returned array is the internal cache and is replaced, not updated, on the next
            // rebuild.
            UpdateLoadedData();
            return _cursorPositions;
        }

        /// <summary>
        /// Sets the location of text field in relation to the 
        /// top left corner of the whole text box.
        /// <para>Note that this sets only location not the whole field, do not confuse with SetLocation from ShapeGroup.</para>
        /// </summary>
        /// <param name="textLocation">The location point that sets the text field location</param>
        public void SetLocation(IxtadorPoint textLocation)
        {
            // The point's values are copied into the existing _location instead of keeping the
            // caller's object; this fails if a load set _location to null.
            _location.Copy(textLocation);
        }

        /// <summary>
        /// Writes the text data to the specified binary writer.
        /// </summary>
        /// <param name="writer">The Binary writer to write to.</param>
        /// <param name="serializeVersion">The version that the data is to be serialized for. <see cref="DataCarrierVersion"/>.</param>
        public override void Serialize(BinaryWriter writer, float serializeVersion)
        {
            if (serializeVersion <= 10.02f)
            {
                SerializeLegacy(writer, serializeVersion);
            }
            else if (serializeVersion >= 10.03f && serializeVersion < 21.01f)
            {
                base.Serialize(writer, serializeVersion);
                SerializeHelper.SerializeStringAsBytes(writer, _text);
                if (_location == null)
                {
                    writer.Write(false);
                }
                else
                {
                    writer.Write(true);
                    _location.Serialize(writer);
                }
                writer.Write(_textBoxHeight);
                writer.Write(_textBoxWidth);
                writer.Write(_textAngle);
                writer.Write(_scaleX);
                writer.Write(_scaleY);
                writer.Write(_italicAngle);
                writer.Write((int)_textHorAlign);
                writer.Write((int)_textVerAlign);
                writer.Write(_wordWrap);
                writer.Write(_lineSpace);
                writer.Write((int)_lineSpaceStyle);
            }
            else if (serializeVersion >= 21.01f)
            {
                base.Serialize(writer, serializeVersion);
                SerializeHelper.SerializeStringAsBytes(writer, _text);
                if (_location == null)
                {
                    writer.Write(false);
                }
                else
                {
                    writer.Write(true);
                    _location.Serialize(writer);
                }
                writer.Write(_textBoxHeight);
                writer.Write(_textBoxWidth);
                writer.Write(_textAngle);
                writer.Write(_scaleX);
                writer.Write(_scaleY);
                writer.Write(_italicAngle);
                writer.Write((int)_textHorAlign);
                writer.Write((int)_textVerAlign);
                writer.Write(_wordWrap);
                writer.Write(_lineSpace);
                writer.Write((int)_lineSpaceStyle);
                // From 21.01 the layout is the 10.03 layout with MarkingOrder appended as an Int32
                // at the end, so a field order change here must be matched in Deserialize.
                writer.Write((int)MarkingOrder);
            }      
        }

        /// <summary>
        /// Reads text data from the specified binary reader.
        /// </summary>
        /// <param name="reader">The Binary reader to read from.</param>
        /// <param name="deserializeVersion">The version that the data is ment to be deserialized for.</param>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            if (deserializeVersion <= 10.02f)
            {
                DeserializeLegacy(reader, deserializeVersion);
            }
            else if (deserializeVersion >= 10.03f && deserializeVersion < 21.01f)
            {
                base.Deserialize(reader, deserializeVersion);
                // Deserialize assigns fields directly and does not call InvalidateLoadedData, so
                // cached data built before the load stays in use unless the flag was already set.
                _text = SerializeHelper.DeserializeStringAsBytes(reader);
                bool locationSerialized = reader.ReadBoolean();
                if (locationSerialized)
                {
                    _location.Deserialize(reader);
                }
                else
                {
                    _location = null;
                }
                _textBoxHeight = reader.ReadSingle();
                _textBoxWidth = reader.ReadSingle();
                _textAngle = reader.ReadSingle();
                _scaleX = reader.ReadSingle();
                _scaleY = reader.ReadSingle();
                _italicAngle = reader.ReadSingle();
                _textHorAlign = (TextHorizontalAlign)reader.ReadInt32();
                _textVerAlign = (TextVerticalAlign)reader.ReadInt32();
                _wordWrap = reader.ReadBoolean();
                _lineSpace = reader.ReadSingle();
                _lineSpaceStyle = (TextLineSpaceStyle)reader.ReadInt32();
            }
            else if (deserializeVersion >= 21.01f)
            {
                base.Deserialize(reader, deserializeVersion);
                _text = SerializeHelper.DeserializeStringAsBytes(reader);
                bool locationSerialized = reader.ReadBoolean();
                if (locationSerialized)
                {
                    _location.Deserialize(reader);
                }
                else
                {
                    _location = null;
                }
                _textBoxHeight = reader.ReadSingle();
                _textBoxWidth = reader.ReadSingle();
                _textAngle = reader.ReadSingle();
                _scaleX = reader.ReadSingle();
                _scaleY = reader.ReadSingle();
                _italicAngle = reader.ReadSingle();
                _textHorAlign = (TextHorizontalAlign)reader.ReadInt32();
                _textVerAlign = (TextVerticalAlign)reader.ReadInt32();
                _wordWrap = reader.ReadBoolean();
                _lineSpace = reader.ReadSingle();
                _lineSpaceStyle = (TextLineSpaceStyle)reader.ReadInt32();
                // Data older than 21.01 has no MarkingOrder, so such loads keep the value the
                // object already had, OutlineBeforeHatch for a new instance.
                MarkingOrder = (MarkingOrder)reader.ReadInt32();
            }      
        }
    }
}
