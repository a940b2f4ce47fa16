using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

using LORDERIA.ObjectLibrary;
using Lorderia.Framework;
using Lorderia.Framework.Hatch;
using Lorderia.Framework.Native;
using Lorderia.Framework.Serialize;
using Lorderia.Framework.Util;
using System.ComponentModel;
using System.Collections.ObjectModel;
using CGlobalDataManager;

namespace Lorderia.Framework.Shapes
{
    /// <summary>
    /// Simple text shape.
    /// </summary>
    public class LorderiaSimpleText : LorderiaShape, IBinarySerializable
    {

        private string m_fontFaceName;

        private System.Drawing.FontStyle m_FontStyle;

        private float m_textHeight;

        private float m_interCharacterSpacing;

        private float m_characterAngle;

        private float m_obliqueAngle;

        private float m_CharacterScaleX;

        private float m_characterScaleY;

        private bool m_CharacterAutoKern;

        private bool m_characterBackward;

        private bool m_characterUpsideDown;

        private bool m_includeCharacterBorder;

        private List<HatchPattern> m_ListHatchPattern;

        private string m_textString;

        private LorderiaPoint m_LocationPoint;

        private float m_textAngle;

        private float m_scaleX;

        private float m_scaleY;

        private float m_italicAngle;

        private int[] m_intArrayy;

        private bool m_InvalidateLoadedData;

        private LorderiaPoint m_lorderiaPoint2;
        private LorderiaPoint m_lorderiaPoint3;

        private float m_lineSpace;

        private TextLineSpaceStyle m_lineSpacingStyle;

        [Browsable(false)]
        public override bool EqualFlag
        {
            get
            {
                 return this.m_EqualFlag;
            }
            set
            {
                m_EqualFlag = value;
            }
        }

        /// <summary>
        /// Returns / sets the how to calculate the line spacing of a the simple text.
        /// </summary>
        public TextLineSpaceStyle LineSpacingStyle
        {
            get { return m_lineSpacingStyle; }
            set
            {
                // Setting the same value does nothing, so repeated assignments do not force a new
                // native layout. The same pattern is used by the other font and spacing
                // properties.
                if (m_lineSpacingStyle != value)
                {
                    m_lineSpacingStyle = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Returns or sets the line spacing for multi line text.
        /// </summary>
        public float LineSpace
        {
            get { return m_lineSpace; }
            set
            {
                if (m_lineSpace != value)
                {
                    m_lineSpace = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Returns or sets the FaceName used for rendering.
        /// </summary>
        public string FontFaceName
        {
            get 
            { 
                return m_fontFaceName; 
            }
            set 
            {
                if (m_fontFaceName != value)
                {
                    m_fontFaceName = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Returns or sets the font style of the LORDERIAText object.
        /// </summary>
        public System.Drawing.FontStyle FontStyle
        {
            get { return m_FontStyle; }
            set
            {
                if (m_FontStyle != value)
                {
                    m_FontStyle = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Returns or sets text height attribute.
        /// </summary>
        public float TextHeight
        {
            get { return m_textHeight; }
            set
            {
                if (m_textHeight != value)
                {
                    m_textHeight = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Returns or sets the contained text.
        /// </summary>
        public string TextString
        {
            get
            {
                return m_textString;
            }
            set
            {
                if (m_textString != value)
                {
                    m_textString = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Returns of sets distance between characters
        /// </summary>
        public float InterCharacterSpacing
        {
            get { return m_interCharacterSpacing; }
            set
            {
                if (m_interCharacterSpacing != value)
                {
                    m_interCharacterSpacing = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Returns or sets the angle used to render each character.
        /// </summary>
        public float CharacterAngle
        {
            get { return m_characterAngle; }
            set
            {
                if (m_characterAngle != value)
                {
                    m_characterAngle = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Returns or sets the X scale that is applied to character rendering.
        /// </summary>
        public float CharacterScaleX
        {
            get { return m_CharacterScaleX; }
            set
            {
                if (m_CharacterScaleX != value)
                {
                    m_CharacterScaleX = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Returns or sets the Y scale that is applied to character rendering.
        /// </summary>
        public float CharacterScaleY
        {
            get { return m_characterScaleY; }
            set
            {
                if (m_characterScaleY != value)
                {
                    m_characterScaleY = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Returns or sets whether kerning is done when drawing the characters.
        /// </summary>
        public bool CharacterAutoKern
        {
            get { return m_CharacterAutoKern; }
            set
            {
                if (m_CharacterAutoKern != value)
                {
                    m_CharacterAutoKern = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Returns or sets whether the characters are drawn in reverse order.
        /// </summary>
        public bool CharacterBackward
        {
            get { return m_characterBackward; }
            set
            {
                if (m_characterBackward != value)
                {
                    m_characterBackward = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Returns or sets whether the characters are rendered upside down.
        /// </summary>
        public bool CharacterUpsideDown
        {
            get { return m_characterUpsideDown; }
            set
            {
                if (m_characterUpsideDown != value)
                {
                    m_characterUpsideDown = value;
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Returns or sets whether or not the text outline is included in shape boundary calculations.
        /// </summary>
        public bool IncludeCharacterBorder
        {
            get { return m_includeCharacterBorder; }
            set
            {
                if (m_includeCharacterBorder != value)
                {
                    m_includeCharacterBorder = value;
                    // A border change alters the outline data the boundary is computed from, so it
                    // must mark the layout stale.
                    InvalidateLoadedData();
                }
            }
        }

        /// <summary>
        /// Readonly list of the hatch patterns for the shape.
        /// </summary>
        public ReadOnlyCollection<HatchPattern> HatchPatternList { get { return new List<HatchPattern>(m_ListHatchPattern).AsReadOnly(); } }

        /// <summary>
        /// Returns the live list. Changes made through it or by assigning a new list do not mark
        /// the layout stale, and a null list makes AddHatchPatterns and ClearHatchPatterns throw.
        /// </summary>
        public List<HatchPattern> HatchList
        {
            get
            {
                return m_ListHatchPattern;
            }
            set
            {
                m_ListHatchPattern = value;
            }
        }

        /// <summary>
        /// Readonly version of the location of the shape.
        /// </summary>
        public LorderiaPointReadOnly Location { get { return new LorderiaPointReadOnly(m_LocationPoint); } }

        /// <summary>
        /// Assigning replaces the point object itself, unlike SetLocation, which copies into the
        /// existing one.
        /// </summary>
        public LorderiaPoint CurrentPosition
        {
            get
            {
                return m_LocationPoint;
            }
            set
            {
                m_LocationPoint = value;
            }
        }

        /// <summary>
        /// Unlike the font and spacing properties, this setter does not mark the layout stale, and
        /// the value is never passed to the native text routines here.
        /// </summary>
        public float TextAngle
        {
            get { return m_textAngle; }
            set { m_textAngle = value; }
        }

        /// <summary>
        /// Written only in the 10.03-and-later format. It is not sent to the native layout, so it
        /// does not affect the outline data or the bounding box.
        /// </summary>
        public float ScaleX
        {
            get { return m_scaleX; }
            set { m_scaleX = value; }
        }

        public float ScaleY
        {
            get { return m_scaleY; }
            set { m_scaleY = value; }
        }

        /// <summary>
        /// Not written by either serialize format, so it is lost on a save and reload.
        /// </summary>
        public float ItalicAngle
        {
            get { return m_italicAngle; }
            set { m_italicAngle = value; }
        }

        /// <summary>
        /// Readonly version of the lower left coordinate of the bounding box making left-right and bottom-top
        /// calculations easier when determining if a set of shapes are inside one another.
        /// </summary>
        public LorderiaPointReadOnly CbnLowerLeft 
        {
            get 
            {
                // Every read runs the full native layout again and replaces m_intArrayy. Reading
                // the corners is therefore costly, and it also changes the data that GetLoadedData
                // returns.
                DetermineBoundingBox();
                if (m_lorderiaPoint2 != null)
                {
                    return m_lorderiaPoint2.AsReadOnly();
                }
                return null;
            } 
        }

        /// <summary>
        /// Readonly version of the upper right coordinate of the bounding box making left-right and bottom-top
        /// calculations easier when determining if a set of shapes are inside one another.
        /// </summary>
        public LorderiaPointReadOnly CbnUpperRight 
        {
            get 
            {
                DetermineBoundingBox();
                if (m_lorderiaPoint3 != null)
                {
                    return m_lorderiaPoint3.AsReadOnly();
                } 
                return null;
            } 
        }

        /// <summary>
        /// Returns readonly properties of basepoint of a shape.
        /// </summary>
        public override LorderiaPointReadOnly BasePoint 
        { 
            get { return m_LocationPoint.AsReadOnly(); } 
        }

        /// <summary>
        /// Returns enum constant depending on the type of the shape.
        /// </summary>
        public override LorderiaShapeType ShapeType 
        {
            // Always reports Text, whatever was assigned. The setter only updates entityType.
            get { return LorderiaShapeType.Text; }
            set { entityType = value; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LorderiaSimpleText()
            : base()
        {
            // The two groups of fields are independent. The first feeds the native layout and
            // serialization, and the second holds the entity, vertex and alignment data used by
            // Clone and the vertex members.
            m_fontFaceName = CCulture.GetString(-1706777043);
            m_FontStyle = System.Drawing.FontStyle.Regular;
            m_textString = string.Empty;
            m_ListHatchPattern = new List<HatchPattern>();
            m_LocationPoint = new LorderiaPoint(0, 0);
            // Scales start at 1, because 0 would collapse the glyphs, and the border is included
            // by default.
            m_CharacterScaleX = 1;
            m_characterScaleY = 1;
            m_scaleX = 1;
            m_scaleY = 1;
            // The corners start as default points rather than null, but the first boundary read
            // replaces them.
            m_lorderiaPoint2 = new LorderiaPoint();
            m_lorderiaPoint3 = new LorderiaPoint();
            m_includeCharacterBorder = true;
            // Starts stale, because no native layout has run yet for this shape.
            m_InvalidateLoadedData = true;
            outLinePointList_Vision = new List<LorderiaPoint>();

            entityType = LorderiaShapeType.Text;
            frstAllignPt = new LORDERIAPointEx();
            scndAllignPt = new LORDERIAPointEx();
            txtThickness = 0.0;
            txtHeight = 0.0;
            xWidthFactor = 1.0;
            rotationAngle = 0.0;
            obliqAngleVal = 0.0;
            txtGenerationFlag = 0;
            horzTxtJustification = 0;
            vertTxtJustification = 0;
            txtString = null;
            txtStyleName = "standard";
            vtexPt = new LORDERIAPointEx();
            verticesInfo = new System.Collections.ArrayList();
            m_EqualFlag = true;
            outLinePointList = new List<LorderiaPoint>();
        }

        /// <summary>
        /// Constucts the text object during serialization.
        /// </summary>
        /// <param name="info">Serialization buffer</param>
        /// <param name="context">Context of the serializations</param>
        protected LorderiaSimpleText(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The other constructor does not run here: the scales start at 1 as there, or a
            // reopened text is laid out with glyphs of no size.
            m_CharacterScaleX = 1;
            m_characterScaleY = 1;
        }

        /// <summary>
        /// LoadData of the shape. This method clears the native hatch data, the ttf native data.
        /// Loads the character data into the ttf native object. Retreives the points and calculates
        /// the boundaries.
        /// </summary>
        private void DetermineBoundingBox()
        {
            // unload all hatch shapes
            TextNativeMethods.FinishText();
            // The native text routines hold one shared state. Every call first clears any earlier
            // text and hatch patterns, then sets every option again, so no setting left over from
            // another shape can leak in.
            TextNativeMethods.ClearTtfHatchPatterns();
            
            // Every font and spacing option must be set before AppendCharacters. The options are
            // always reset to no indents, left alignment and top alignment before this shape's own
            // values are applied.
            TextNativeMethods.SetIndentPositions(new float[0], 0);
            TextNativeMethods.SetTextHorizontalAlign(TextHorizontalAlign.Left);
            TextNativeMethods.SetTextVerticalAlign(TextVerticalAlign.Top);
            TextNativeMethods.SetFontFace(m_fontFaceName);
            TextNativeMethods.SetFontStyle((TtfFontStyle)m_FontStyle);
            TextNativeMethods.IncludeBorder(m_includeCharacterBorder);
            TextNativeMethods.SetAutoKern(m_CharacterAutoKern);
            TextNativeMethods.SetCharacterAngle(m_characterAngle);
            TextNativeMethods.SetCharacterScale(m_CharacterScaleX, m_characterScaleY);
            TextNativeMethods.SetHorizontalCharGap(m_interCharacterSpacing);
            if (m_characterBackward)
                TextNativeMethods.SetModeCharacterBackward();
            else
                TextNativeMethods.SetModeCharacterForward();
            if (m_characterUpsideDown)
                TextNativeMethods.SetModeCharacterUpsideDown();
            else
                TextNativeMethods.SetModeCharacterUpside();
            TextNativeMethods.SetObliqueAngle(m_obliqueAngle);
            TextNativeMethods.SetTextHeight(m_textHeight);

            TextNativeMethods.SetLineSpacing(m_lineSpace);
            TextNativeMethods.SetLineSpacingStyle(m_lineSpacingStyle);

            TextNativeMethods.AppendCharacters(m_textString);

            float[] fUnitOffset = new float[16];
            // The outline and hatch data is read while the native text is still loaded. FinishText
            // is called only after the caret data has also been read.
            m_intArrayy = TextUtil.GetTextData(fUnitOffset, TtfReturnType.OutlineAndHatch);

            float lineSpacing;
            CursorPosition[] cp = TextUtil.GetCaretPositionData(out lineSpacing);
            // With no caret positions the outline data is left as returned, so no origin move is
            // added and the baseline is not shifted.
            if (cp.Length > 0)
            {
                 // Add in origin move command and move position back to baseline
                if (m_intArrayy[0] != 40)
                {
                    int[] tmpIntArray = new int[m_intArrayy.Length + 3];
                    tmpIntArray[0] = 40;
                    tmpIntArray[1] = 0;
                    tmpIntArray[2] = 0;

                    Array.Copy(m_intArrayy, 0, tmpIntArray, 3, m_intArrayy.Length);
                    m_intArrayy = tmpIntArray;
                }

                // Make the baseline move command to be (now) 0
                m_intArrayy[2] -= (int)cp[0].BaselineY;
            }

            // The native text is released before the boundary is computed. The boundary works only
            // from the managed array, so the native state is free for the next shape.
            TextNativeMethods.FinishText();
            
            LorderiaPoint lowerLeft = new LorderiaPoint();
            LorderiaPoint upperRight = new LorderiaPoint();
            
            // If no boundary can be found, both corners become null. CbnLowerLeft and
            // CbnUpperRight then return null, so callers must handle a text with no extent.
            bool bOk = LogoUtil.Boundary(m_intArrayy, lowerLeft, upperRight);
            if (bOk)
            {
                m_lorderiaPoint2 = lowerLeft;
                m_lorderiaPoint3 = upperRight;
            }
            else
            {
                m_lorderiaPoint2 = null;
                m_lorderiaPoint3 = null;
            }

            m_InvalidateLoadedData = false;
        }

        /// <summary>
        /// Deserialize logic for version 10.02 and below.
        /// </summary>
        /// <param name="t_BinaryReader"></param>
        /// <param name="t_fVal"></param>
        private void DeserializeVer11000(BinaryReader t_BinaryReader, float t_fVal)
        {
            // This reader must consume fields in exactly the order SerializeVer10000 writes them.
            // The old format has no ScaleX or ScaleY, so those keep whatever values they had
            // before the read.
            if (t_fVal <= 10.02f)
            {
                base.Deserialize(t_BinaryReader,t_fVal);
                if (t_BinaryReader.ReadBoolean() == true)
                {
                    m_textString = t_BinaryReader.ReadString();
                }
                else
                {
                    m_textString = null;
                }
                if (t_BinaryReader.ReadBoolean() == true)
                {
                    // A true flag reads into the existing point object, so m_LocationPoint must
                    // already be non-null here. After a false flag it is set to null.
                    m_LocationPoint.Deserialize(t_BinaryReader);
                }
                else
                {
                    m_LocationPoint = null;
                }
                if (t_BinaryReader.ReadBoolean() == true)
                {
                    m_fontFaceName = t_BinaryReader.ReadString();
                }
                else
                {
                    m_fontFaceName = null;
                }

                m_FontStyle = (System.Drawing.FontStyle)t_BinaryReader.ReadInt32();
                m_textHeight = (float)t_BinaryReader.ReadSingle();

                m_interCharacterSpacing = (float)t_BinaryReader.ReadSingle();
                m_characterAngle = (float)t_BinaryReader.ReadSingle();
                m_obliqueAngle = (float)t_BinaryReader.ReadSingle();
                m_CharacterScaleX = (float)t_BinaryReader.ReadSingle();
                m_characterScaleY = (float)t_BinaryReader.ReadSingle();
                m_CharacterAutoKern = t_BinaryReader.ReadBoolean();
                m_characterBackward = t_BinaryReader.ReadBoolean();
                m_characterUpsideDown = t_BinaryReader.ReadBoolean();
                m_includeCharacterBorder = t_BinaryReader.ReadBoolean();
                // When the list flag is false, the current hatch list is kept rather than replaced
                // with an empty one.
                if (t_BinaryReader.ReadBoolean() == true)
                {
                    m_ListHatchPattern = new List<HatchPattern>();
                    int iCount = (int)t_BinaryReader.ReadInt32();
                    for (int i = 0; i < iCount; i++)
                    {
                        // Null entries are read back as null placeholders, so the count and the
                        // position of each pattern survive a round trip.
                        if (t_BinaryReader.ReadBoolean() == true)
                        {
                            // The style integer comes before each pattern's data so that the
                            // matching concrete type can be created before it reads its own
                            // fields.
                            HatchingStyle hatchStyle = (HatchingStyle)t_BinaryReader.ReadInt32();
                            HatchPattern hatchPattern = null;
                            switch (hatchStyle)
                            {
                                case HatchingStyle.Line:
                                    hatchPattern = new HatchPatternLine();
                                    break;
                                case HatchingStyle.OffsetFill:
                                    hatchPattern = new HatchPatternOffset();
                                    break;
                                case HatchingStyle.OffsetInOut:
                                    hatchPattern = new HatchPatternOffsetInOut();
                                    break;
                                case HatchingStyle.Helix:
                                    hatchPattern = new HatchPatternHelix();
                                    break;
                            }
                            hatchPattern.Deserialize(t_BinaryReader,t_fVal);
                            m_ListHatchPattern.Add(hatchPattern);
                        }
                        else
                        {
                            m_ListHatchPattern.Add(null);
                        }
                    }
                }
                // Data that was loaded means any earlier native layout no longer matches, so the
                // next access recomputes it.
                m_InvalidateLoadedData = true;
            }
        }
        /// <summary>
        /// Serialize logic for version 10.02 and below.
        /// </summary>
        /// <param name="t_BinaryWriter"></param>
        /// <param name="t_fVal"></param>
        private void SerializeVer10000(BinaryWriter t_BinaryWriter, float t_fVal)
        {
            // Field order here defines the old format. Any change must be mirrored in
            // DeserializeVer11000.
            if (t_fVal <= 10.02f)
            {
                base.Serialize(t_BinaryWriter, t_fVal);
                if (m_textString == null)
                {
                    t_BinaryWriter.Write(false); /* Is Null */
                }
                else
                {
                    // True means the value follows. The inline marker names the flag slot, not its
                    // meaning.
                    t_BinaryWriter.Write(true); /* Is Null */
                    t_BinaryWriter.Write(m_textString);
                }
                if (m_LocationPoint == null)
                {
                    t_BinaryWriter.Write(false); /* Is Null */
                }
                else
                {
                    t_BinaryWriter.Write(true); /* Is Null */
                    m_LocationPoint.Serialize(t_BinaryWriter);
                }
                if (m_fontFaceName == null)
                {
                    t_BinaryWriter.Write(false); /* Is Null */
                }
                else
                {
                    t_BinaryWriter.Write(true); /* Is Null */
                    t_BinaryWriter.Write(m_fontFaceName);
                }

                t_BinaryWriter.Write((int)m_FontStyle);
                t_BinaryWriter.Write(m_textHeight);
                t_BinaryWriter.Write(m_interCharacterSpacing);
                t_BinaryWriter.Write(m_characterAngle);
                t_BinaryWriter.Write(m_obliqueAngle);
                t_BinaryWriter.Write(m_CharacterScaleX);
                t_BinaryWriter.Write(m_characterScaleY);
                t_BinaryWriter.Write(m_CharacterAutoKern);
                t_BinaryWriter.Write(m_characterBackward);
                t_BinaryWriter.Write(m_characterUpsideDown);
                t_BinaryWriter.Write(m_includeCharacterBorder);
                if (m_ListHatchPattern == null)
                {
                    t_BinaryWriter.Write(false); /* Is Null */
                }
                else
                {
                    t_BinaryWriter.Write(true); /* Is Null */
                    t_BinaryWriter.Write(m_ListHatchPattern.Count);
                    for (int i = 0; i < m_ListHatchPattern.Count; i++)
                    {
                        if (m_ListHatchPattern[i] == null)
                        {
                            t_BinaryWriter.Write(false); /* Is Null */
                        }
                        else
                        {
                            t_BinaryWriter.Write(true); /* Is Null */
                            // The style is written ahead of each pattern so the reader can choose
                            // the pattern type.
                            t_BinaryWriter.Write((int)m_ListHatchPattern[i].Style);
                            m_ListHatchPattern[i].Serialize(t_BinaryWriter,t_fVal);
                        }
                    }
                }
            }
        }

        #region public methods

        /// <summary>
        /// Invalidates the loaded data in the ttf native object to force it to be
        /// recalculated when code is rendered or another method is called that requires
        /// native calculations.
        /// </summary>
        public void InvalidateLoadedData()
        {
            m_InvalidateLoadedData = true;
        }

        /// <summary>
        /// Returns the loaded data in the ttf native object.
        /// </summary>
        /// <returns></returns>
        public int[] GetLoadedData()
        {
            // The returned array is the field itself, not a copy, and the next layout run replaces
            // it.
            DetermineBoundingBox();
            return m_intArrayy;
        }

        /// <summary>
        /// Sets the location of the text object.
        /// </summary>
        /// <param name="point"></param>
        public void SetLocation(LorderiaPoint point)
        {
            m_LocationPoint.Copy(point);
        }

        /// <summary>
        /// Adds a hatch pattern to the list of the shape for rendering.
        /// </summary>
        /// <param name="hatchPatternsToAdd"></param>
        public void AddHatchPatterns( IEnumerable<HatchPattern> hatchPatternsToAdd )
        {
            // Throws if the list is null. The sequence is enumerated once here, and its patterns
            // are added as they are, without copies.
            m_ListHatchPattern.AddRange(hatchPatternsToAdd);
            InvalidateLoadedData();
        }

        /// <summary>
        /// Clears the list of hatch patterns for the text shape.
        /// </summary>
        public void ClearHatchPatterns()
        {
            // Clears the list in place. Anyone holding the list from HatchList sees it empty.
            m_ListHatchPattern.Clear();
            InvalidateLoadedData();
        }

        /// <summary>
        /// Copies all writeable properties from sourceShape to this LORDERIAText object.
        /// </summary>
        /// <param name="sourceShape"></param>
        protected override void CopyShape(LorderiaShape sourceShape)
        {
            // The source must be a LorderiaSimpleText, otherwise the cast throws. Font and text
            // values go through the property setters, so each one that changes marks the layout
            // stale.
            LorderiaSimpleText baseText = ( LorderiaSimpleText )sourceShape;
            FontFaceName = baseText.FontFaceName;
            FontStyle = baseText.FontStyle;
            CharacterAngle = baseText.CharacterAngle;
            CharacterAutoKern = baseText.CharacterAutoKern;
            CharacterBackward = baseText.CharacterBackward;
            CharacterScaleX = baseText.CharacterScaleX;
            CharacterScaleY = baseText.CharacterScaleY;
            CharacterUpsideDown = baseText.CharacterUpsideDown;
            IncludeCharacterBorder = baseText.IncludeCharacterBorder;
            InterCharacterSpacing = baseText.InterCharacterSpacing;
            TextHeight = baseText.TextHeight;
            TextAngle = baseText.TextAngle;
            ItalicAngle = baseText.ItalicAngle;
            // The location is copied into this shape's own point object. Any outside holder of the
            // old point sees the new coordinates.
            SetLocation(baseText.Location.ToLorderiaPoint());

            ScaleX = baseText.ScaleX;
            ScaleY = baseText.ScaleY;

            //Kind of weird, we have to clear the hatch patterns and make a new list.  Apparently the
            //hatch structure internal to LORDERIAHeart is shared data.
            ClearHatchPatterns(); 
            // The patterns are deep-cloned so that the source and the copy never share pattern
            // objects. The list is cleared first so that patterns are replaced rather than
            // appended.
            AddHatchPatterns( HatchUtil.CreateDeepClone(baseText.HatchPatternList) );
            TextString = baseText.TextString;

            //This will force a re-calculation of the bounding box
            m_InvalidateLoadedData = true;

            // Dropping the cached array means no one sees the source's outline before the next
            // layout run.
            m_intArrayy = null;
        }

        /// <summary>
        /// Returns a string of informative text about the shape.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return CCulture.GetString(-1706777031)
                                 +m_textString.ToString()
                                 + CCulture.GetString(-1706777033)
                                 +m_textHeight.ToString( System.Globalization.CultureInfo.CurrentCulture )
                                 + CCulture.GetString(-1706776996)
                                 +m_FontStyle.ToString()
                                 + CCulture.GetString(-1706776987)
                                 +this.FontFaceName.ToString()
                                 +string.Empty ;
        }

        /// <summary>
        /// Serializes the data into a binary stream based on the version supplied to serialize against.
        /// </summary>
        /// <param name="writer">Binary writer to write the segment out to</param>
        /// <param name="serializeVersion">Specific version to serialize the segment against</param>
        public override void Serialize( BinaryWriter writer, float serializeVersion )
        {
            // Only versions up to 10.02 and from 10.03 up are handled. A version strictly between
            // those two writes nothing at all.
            if (serializeVersion <= LorderiaVersion.Version1002)
            {
                SerializeVer10000(writer,serializeVersion);
            }
            else if (serializeVersion >= LorderiaVersion.Version1003)
            {
                base.Serialize(writer, serializeVersion);
                // From 10.03 on, strings go through SerializeHelper byte encoding instead of
                // BinaryWriter strings with null flags. ScaleX and ScaleY are also added right
                // after the text height.
                SerializeHelper.SerializeStringAsBytes(writer, m_textString);
                if (m_LocationPoint == null)
                {
                    writer.Write(false); /* Is Null */
                }
                else
                {
                    writer.Write(true); /* Is Null */
                    m_LocationPoint.Serialize(writer);
                }
                SerializeHelper.SerializeStringAsBytes(writer,m_fontFaceName);
                writer.Write((int)m_FontStyle);
                writer.Write(m_textHeight);
                writer.Write(m_scaleX);
                writer.Write(m_scaleY);
                writer.Write(m_interCharacterSpacing);
                writer.Write(m_characterAngle);
                writer.Write(m_obliqueAngle);
                writer.Write(m_CharacterScaleX);
                writer.Write(m_characterScaleY);
                writer.Write(m_CharacterAutoKern);
                writer.Write(m_characterBackward);
                writer.Write(m_characterUpsideDown);
                writer.Write(m_includeCharacterBorder);
                if (m_ListHatchPattern == null)
                {
                    writer.Write(false); /* Is Null */
                }
                else
                {
                    writer.Write(true); /* Is Null */
                    writer.Write(m_ListHatchPattern.Count);
                    for (int i = 0; i < m_ListHatchPattern.Count; i++)
                    {
                        if (m_ListHatchPattern[i] == null)
                        {
                            writer.Write(false); /* Is Null */
                        }
                        else
                        {
                            writer.Write(true); /* Is Null */
                            writer.Write((int)m_ListHatchPattern[i].Style);
                            m_ListHatchPattern[i].Serialize(writer, serializeVersion);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deserializes the data from a binary stream based on the version supplied to deserialize against.
        /// </summary>
        /// <param name="reader">Binary reader to reader the segment in from</param>
        /// <param name="deserializeVersion">Specific version to deserialize the segment against</param>
        public override void Deserialize(BinaryReader reader, float deserializeVersion)
        {
            // The version ranges and field order must match Serialize exactly. A version between
            // 10.02 and 10.03 reads nothing and leaves the shape unchanged.
            if (deserializeVersion <= LorderiaVersion.Version1002)
            {
                DeserializeVer11000(reader,deserializeVersion);
            }
            else if (deserializeVersion >= LorderiaVersion.Version1003)
            {
                base.Deserialize(reader, deserializeVersion);
                m_textString = SerializeHelper.DeserializeStringAsBytes(reader);
                if (reader.ReadBoolean() == true)
                {
                    // This reads into the existing point, so the location must be non-null before
                    // deserializing.
                    m_LocationPoint.Deserialize(reader);
                }
                else
                {
                    m_LocationPoint = null;
                }
                m_fontFaceName = SerializeHelper.DeserializeStringAsBytes(reader);
                m_FontStyle = (System.Drawing.FontStyle)reader.ReadInt32();
                m_textHeight = (float)reader.ReadSingle();
                m_scaleX = (float)reader.ReadSingle();
                m_scaleY = (float)reader.ReadSingle();
                m_interCharacterSpacing = (float)reader.ReadSingle();
                m_characterAngle = (float)reader.ReadSingle();
                m_obliqueAngle = (float)reader.ReadSingle();
                m_CharacterScaleX = (float)reader.ReadSingle();
                m_characterScaleY = (float)reader.ReadSingle();
                m_CharacterAutoKern = reader.ReadBoolean();
                m_characterBackward = reader.ReadBoolean();
                m_characterUpsideDown = reader.ReadBoolean();
                m_includeCharacterBorder = reader.ReadBoolean();
                if (reader.ReadBoolean() == true)
                {
                    m_ListHatchPattern = new List<HatchPattern>();
                    int iCount = (int)reader.ReadInt32();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (reader.ReadBoolean() == true)
                        {
                            HatchingStyle hatchStyle = (HatchingStyle)reader.ReadInt32();
                            HatchPattern hatchPattern = null;
                            switch (hatchStyle)
                            {
                                case HatchingStyle.Line:
                                    hatchPattern = new HatchPatternLine();
                                    break;
                                case HatchingStyle.OffsetFill:
                                    hatchPattern = new HatchPatternOffset();
                                    break;
                                case HatchingStyle.OffsetInOut:
                                    hatchPattern = new HatchPatternOffsetInOut();
                                    break;
                                case HatchingStyle.Helix:
                                    hatchPattern = new HatchPatternHelix();
                                    break;
                            }
                            hatchPattern.Deserialize(reader, deserializeVersion);
                            m_ListHatchPattern.Add(hatchPattern);
                        }
                        else
                        {
                            m_ListHatchPattern.Add(null);
                        }
                    }
                }
                // The loaded fields replace everything the native layout used, so the cached data
                // is marked stale.
                m_InvalidateLoadedData = true;
            }
        }

        /// <summary>
        /// Clones the text shape into a concrete new instance all writable properties from the source text.
        /// </summary>
        /// <returns></returns>
        public override LorderiaShape Clone()
        {
            // The clone is a LorderiaSimpleText. The writable text properties, the vertex point and
            // clones of each vertex entry are carried over.
            LorderiaSimpleText cloneShape = new LorderiaSimpleText();
            cloneShape.CopyShape(this);
            cloneShape.LineSpace = this.LineSpace;
            cloneShape.LineSpacingStyle = this.LineSpacingStyle;
            cloneShape.TextString = this.TextString;
            // The vertex point is cloned so that the two shapes do not share it. This throws if
            // vtexPt is null.
            cloneShape.Vertex = (LORDERIAPointEx)vtexPt.Clone();
            if (verticesInfo != null)
            {
                double VerticesCount = verticesInfo.Count;
                for (int VerticesCounter = 0; VerticesCounter < VerticesCount; VerticesCounter++)
                {
                    LORDERIAVertex verticesPt = (LORDERIAVertex)((LORDERIAVertex)verticesInfo[VerticesCounter]).Clone();
                    cloneShape.AddVertex(ref verticesPt);
                }
            }
            return cloneShape;
        }
        /// <summary>
        /// Adds the instance LORDERIAEntity points into the proximity list after testing for a valid vertex array.
        /// </summary>
        /// <param name="proximityList">List of proximity points.</param>
        /// <returns>
        /// null - if there are no vertex points.
        /// proximityList - passed in parameter with the vertex points added to it if all is successfull.
        /// </returns>
        public override System.Collections.ArrayList ADDProximityPoint(System.Collections.ArrayList proximityList)
        {
            // Returns null, not the list that was passed in, when there are no vertices. Callers
            // must check for null.
            if (VerticesAray == null)
            {
                return null;
            }
            
            if (VerticesAray.Count <= 0)
            {
                return null;
            }
            // An entry that is not a LORDERIAVertex ends the loop silently. Vertices added before
            // that point stay in the list.
            try
            {
                foreach (LORDERIAVertex vertex in this.VerticesAray)
                {
                    proximityList.Add(vertex.Vertex);
                }
            }
            catch (Exception)
            {
            }
            // The base class gets the list after this shape's vertex points have been added.
            return base.ADDProximityPoint(proximityList);
        } //end of ADDProximityPoint

        #endregion

        #region data members
        protected System.Collections.ArrayList verticesInfo;
        #endregion data members

        private LORDERIAPointEx frstAllignPt;
        private int horzTxtJustification;
        private double obliqAngleVal;
        private double rotationAngle;
        private LORDERIAPointEx scndAllignPt;

        private int txtGenerationFlag;
        private double txtHeight;
        private String txtString;
        private String txtStyleName;
        private double txtThickness;
        private int vertTxtJustification;
        private double xWidthFactor;

        private LORDERIAPointEx vtexPt;

        /// <summary>
        /// Adds a vertex to the verticesInfo arrayList class member if the object has already been initialized.
        /// </summary>
        /// <param name="vertex">Vertex of the entity with err and conversion information.</param>
        public void AddVertex(ref LORDERIAVertex vertex)
        {
            // A vertex is silently dropped when the list is null, for example after VerticesAray
            // was set to null.
            if (verticesInfo != null)
            {
                verticesInfo.Add(vertex);
            }
        }

        /// <summary>
        /// Returns or sets the Vertex array data member and tests to see if it has been initialized.
        /// </summary>
        [Browsable(false)]
        public System.Collections.ArrayList VerticesAray
        {
            get
            {
                if (verticesInfo != null)
                {
                    return verticesInfo;
                }
                return null;
            }
            set
            {
                verticesInfo = value;
            }
        }

        /// <summary>
        /// Returns or sets the point for the vertexes
        /// </summary>
        [Browsable(false)]
        public LORDERIAPointEx Vertex
        {
            get
            {
                return vtexPt;
            }
            set
            {
                vtexPt = value;
            }
        }

        /// <summary>
        /// Returns the number of elements in the verticesInfo arrayList class member
        /// if it has been initialized.
        /// </summary>
        [Browsable(false)]
        public int VerticesNo
        {
            get
            {
                // Reports 0, not an error, when the vertex list is null.
                int numVerts = 0;
                if (verticesInfo != null)
                {
                    numVerts = verticesInfo.Count;
                }
                return numVerts;
            }

        }
        protected bool m_EqualFlag;

        List<LorderiaPoint> outLinePointList;
        public List<LorderiaPoint> Vertices
        {
            get
            {
                return outLinePointList;
            }
            set
            {
                outLinePointList = value;
            }
        }

        List<LorderiaPoint> outLinePointList_Vision;
        public List<LorderiaPoint> Vertices_Vision
        {
            get
            {
                return outLinePointList_Vision;
            }
            set
            {
                outLinePointList_Vision = value;
            }
        }
    }//end of class Text
}//end of namespace
