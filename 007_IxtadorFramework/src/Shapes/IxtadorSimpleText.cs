/*
 * Holds the settings for a run of text (font, height, character spacing, angle, scale, orientation
 * flags and hatch patterns) and turns them into outline data by driving a native text engine
 * through static calls. Every setter that affects the outline marks a cached result dirty.
 * GetLoadedData and the bounding-box getters call LoadAndCalculate, which reruns the engine only
 * while that flag is set and caches the returned int data and its bounding corners. Location, text
 * angle, scale and italic angle are stored alongside but never passed to the engine. Binary
 * serialization has one layout for versions up to 10.02 and another from 10.03, and deserializing
 * always leaves the cache dirty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Native;
using Ixtador.Framework.Serialize;
using Ixtador.Framework.Util;

namespace Ixtador.Framework.Shapes
{
  /// <summary>
  /// A simple one-line and/or multi-line string of text. Escape code processing is supported, including on-the-fly
  /// italic angle changes, bounding boxes, super/sub-scripting and paragraph breaking.
  /// </summary>
  public class IxtadorSimpleText : IxtadorShape, IBinarySerializable
  {
    //private stuff
    #region private stuff
    
    private string m_FontFaceName; //"Arial", "Times New Roman", etc
    private FontStyle m_FontStyle = FontStyle.Regular;
    private float m_TextHeight;  //typical line height in user units.
    /// <summary>
    /// Character gap passed to SetHorizontalCharGap; it is exposed publicly as
    /// InterCharacterSpacing.
    /// </summary>
    private float m_HorizontalCharGap;
    private float m_CharacterAngle;
    private float m_ObliqueAngle;
    private float m_CharacterScaleX = 1.0f;
    private float m_CharacterScaleY = 1.0f;
    private bool m_CharacterAutoKern;
    private bool m_CharacterBackward;
    private bool m_CharacterUpsideDown;
    /// <summary>
    /// Starts true, so the engine is told to include the border unless a caller turns it off.
    /// </summary>
    private bool m_IncludeCharacterBorder = true;

    /// <summary>
    /// Hatch patterns handed to the engine on every load; entries may be null after deserializing,
    /// because null slots are kept to preserve the stored count.
    /// </summary>
    private List<HatchPattern> m_HatchPatternList = new List<HatchPattern>();

    /// <summary>
    /// Font and text go through their property setters, which also mark data dirty; the cache is
    /// dirty anyway, so the first GetLoadedData call always runs the engine.
    /// </summary>
    public IxtadorSimpleText()
    {
      FontFaceName = @"Arial";
      FontStyle = FontStyle.Regular;
      TextString = string.Empty;

      m_Location = new IxtadorPoint();

      m_CharacterScaleX = 1.0f;
      m_CharacterScaleY = 1.0f;
      
      m_ScaleX = 1.0f;
      m_ScaleY = 1.0f;

      m_CharacterBoundingBoxLowerLeft = new IxtadorPoint();
      m_CharacterBoundingBoxUpperRight = new IxtadorPoint();

      m_IncludeCharacterBorder = true;
      m_DataIsDirty = true;
    }

    private string m_TextString;

    /// <summary>
    /// Placement of the text; SetLocation copies into this instance instead of replacing it, so it
    /// must not be null when SetLocation runs.
    /// </summary>
    private IxtadorPoint m_Location;
    /// <summary>
    /// Placement fields from here to the italic angle are never read by LoadAndCalculate, so their
    /// setters leave the cached outline data valid.
    /// </summary>
    private float m_TextAngle;
    private float m_ScaleX;
    private float m_ScaleY;
    private float m_ItalicAngle;

    /// <summary>
    /// True whenever m_GetLoadedData and the bounding corners no longer match the fields; cleared
    /// only at the end of a successful LoadAndCalculate.
    /// </summary>
    private bool m_DataIsDirty = true;
    /// <summary>
    /// Cached int data from the engine, possibly with a three-int header added in LoadAndCalculate;
    /// set to null by CopyShape.
    /// </summary>
    private int[] m_GetLoadedData;

    /// <summary>
    /// Both corners are null when the loaded data yields no boundary, which the Cbn getters pass on
    /// as null.
    /// </summary>
    private IxtadorPoint m_CharacterBoundingBoxLowerLeft;
    private IxtadorPoint m_CharacterBoundingBoxUpperRight;

    /// <summary>
    /// Lazy rebuild of the outline cache: when dirty, it configures the shared native engine from
    /// this object's fields, appends the text, reads back the data and caret positions, adjusts the
    /// header, closes the engine and recomputes the bounding box.
    /// </summary>
    private void LoadAndCalculate()
    {
      if (!m_DataIsDirty)
      {
        return;
      }

      // Closes any text still open in the shared engine before this object's settings are applied.
      TextNativeMethods.FinishText();
      TextNativeMethods.ClearTtfHatchPatterns();

      // An empty indent array with count 0 clears any indent positions held by the engine.
      float[] xy = new float[0];
      TextNativeMethods.SetIndentPositions(xy, 0);

      // Mode, script, wrap and alignment are set to fixed values on every run rather than left to
      // whatever the shared engine already holds.
      TextNativeMethods.SetModeHorizontal();

      TextNativeMethods.SetModeNoScript();
      TextNativeMethods.SetModeWordWrap(false);
      TextNativeMethods.SetTextHorizontalAlign(TextHorizontalAlign.Left);
      TextNativeMethods.SetTextVerticalAlign(TextVerticalAlign.Top);

      // Font face and style must be set before AppendCharacters so the characters are built with
      // them; the FontStyle value is cast straight to the engine's style enum.
      TextNativeMethods.SetFontFace(m_FontFaceName);
      TextNativeMethods.SetFontStyle((TtfFontStyle)m_FontStyle);

      //include the border
      TextNativeMethods.IncludeBorder(m_IncludeCharacterBorder);

      //custom kerning
      TextNativeMethods.SetAutoKern(m_CharacterAutoKern);
      TextNativeMethods.SetCharacterAngle(m_CharacterAngle);
      TextNativeMethods.SetCharacterScale(m_CharacterScaleX, m_CharacterScaleY);
      TextNativeMethods.SetHorizontalCharGap(m_HorizontalCharGap);

      // Both branches call a setter, so the direction is always stated explicitly, never inherited
      // from an earlier load.
      if (m_CharacterBackward)
      {
        TextNativeMethods.SetModeCharacterBackward();
      }
      else
      {
        TextNativeMethods.SetModeCharacterForward();
      }
      if (m_CharacterUpsideDown)
      {
        TextNativeMethods.SetModeCharacterUpsideDown();
      }
      else
      {
        TextNativeMethods.SetModeCharacterUpside();
      }

      TextNativeMethods.SetObliqueAngle(m_ObliqueAngle);
      TextNativeMethods.SetTextHeight(m_TextHeight);

      //add hatching
      TextUtil.AddHatchPatternList(m_HatchPatternList);

      // Characters are appended last, after every setting and the hatch list, so all of them apply
      // to this text.
      TextNativeMethods.AppendCharacters(m_TextString);

      // A sixteen-float buffer passed to the data call; its contents are not used afterwards.
      float[] minBound = new float[16];
      m_GetLoadedData = TextUtil.GetTextData(minBound, TtfReturnType.OutlineOffsetHatch);

      float height;
      // Caret data is read while the text is still open, before the closing FinishText call.
      CursorPosition[] c = TextUtil.GetCaretPositionData(out height);
      
      // With no caret positions the data is kept exactly as returned and no baseline shift is
      // applied.
      if(c.Length > 0)
      {
        // When the data does not start with 40, three ints are prepended; for example [5, 7]
        // becomes [40, 0, 0, 5, 7].
        if(m_GetLoadedData[0] != 40)
        {
            int[] t = new int[m_GetLoadedData.Length+3];
            t[0] = 40;
            t[1] = t[2] = 0;
            Array.Copy(m_GetLoadedData, 0, t, 3, m_GetLoadedData.Length);
            m_GetLoadedData = t;
        }

        // Subtracts the first caret's baseline, truncated to int, from element 2; with the header
        // just added and BaselineY 12.7, element 2 goes from 0 to -12.
        this.m_GetLoadedData[2] -= (int)c[0].BaselineY;
      }

      // Closes the text so the shared engine is left without open text for the next object.
      TextNativeMethods.FinishText();

      m_CharacterBoundingBoxLowerLeft = new IxtadorPoint();
      m_CharacterBoundingBoxUpperRight = new IxtadorPoint();

      // Fresh corner points are filled from the final data, including any added header.
      bool hasBoundingBoxValues = LogoUtil.Boundary(m_GetLoadedData, m_CharacterBoundingBoxLowerLeft, m_CharacterBoundingBoxUpperRight);
      if (!hasBoundingBoxValues)
      {
        // Nulling both corners lets CbnLowerLeft and CbnUpperRight report that no bounding box
        // exists.
        m_CharacterBoundingBoxLowerLeft = null;
        m_CharacterBoundingBoxUpperRight = null;
      }

      // Cleared only after the data and box are both stored, so an exception earlier leaves the
      // cache marked dirty.
      m_DataIsDirty = false;
    }
    #endregion

    #region Deserialize/Serialize
    /// <summary>
    /// Reads the layout used up to version 10.02; later versions return without reading anything,
    /// and this layout holds no ScaleX or ScaleY, so those keep their current values.
    /// </summary>
    private void DeserializeOld(BinaryReader reader, float deserializeVersion)
    {
      if (deserializeVersion <= 10.02f)
      {
        base.Deserialize(reader, deserializeVersion);
        // Each string is preceded by a boolean flag; false means null was written and no string
        // follows.
        if (reader.ReadBoolean())
        {
          this.m_TextString = reader.ReadString();
        }
        else//null
        {
          this.m_TextString = null;
        }

        if (reader.ReadBoolean())
        {
          this.m_Location.Deserialize(reader);
        }
        else//null
        {
          this.m_Location = null;
        }
        if (reader.ReadBoolean())
        {
          this.m_FontFaceName = reader.ReadString();
        }
        else//null
        {
          this.m_FontFaceName = null;
        }

        // Fields are read in exactly the order SerializeOld writes them; any change must be made
        // in both methods.
        this.m_FontStyle = (FontStyle)reader.ReadInt32();
        this.m_TextHeight = reader.ReadSingle();

        this.m_HorizontalCharGap = reader.ReadSingle();
        this.m_CharacterAngle = reader.ReadSingle();
        this.m_ObliqueAngle = reader.ReadSingle();
        this.m_CharacterScaleX = reader.ReadSingle();
        this.m_CharacterScaleY = reader.ReadSingle();
        this.m_CharacterAutoKern = reader.ReadBoolean();
        this.m_CharacterBackward = reader.ReadBoolean();
        this.m_CharacterUpsideDown = reader.ReadBoolean();
        this.m_IncludeCharacterBorder = reader.ReadBoolean();


        //v10.02 added: explosion-related data: m_HatchPatternList
        if (reader.ReadBoolean())
        {
          this.m_HatchPatternList = new List<HatchPattern>();

          // The count is followed by one flag per entry, then style and pattern data for each
          // non-null entry.
          int c = reader.ReadInt32();
          for (int i = 0; i < c; ++i)
          {
            if (reader.ReadBoolean())
            {
              // The style written before each pattern picks the concrete subclass, which then
              // reads its own data.
              HatchingStyle style = (HatchingStyle)reader.ReadInt32();

              HatchPattern hp = null;

              switch (style)
              {
                case HatchingStyle.Line:
                  hp = new HatchPatternLine();
                  break;
                case HatchingStyle.OffsetFill:
                  hp = new HatchPatternOffset();
                  break;
                case HatchingStyle.OffsetInOut:
                  hp = new HatchPatternOffsetInOut();
                  break;
                case HatchingStyle.Helix:
                  hp = new HatchPatternHelix();
                  break;
              }

              hp.Deserialize(reader, deserializeVersion);

              this.m_HatchPatternList.Add(hp);
            }
            else
            {
              // A null slot is kept so the restored list has the same count and positions as the
              // one written.
              this.m_HatchPatternList.Add(null);
            }
          }
        }

        // Fields were written directly, bypassing the dirty-marking setters, so the cache is
        // invalidated here.
        this.m_DataIsDirty = true;
      }
    }

    /// <summary>
    /// Writes the layout read by DeserializeOld: a flag before each nullable value and no ScaleX or
    /// ScaleY.
    /// </summary>
    private void SerializeOld(BinaryWriter writer, float serializeVersion)
    {
      if (serializeVersion <= 10.02f)
      {
        base.Serialize(writer, serializeVersion);

        //string
        if (this.m_TextString == null)
        {
          writer.Write(false);
        }
        else
        {
          writer.Write(true);
          writer.Write(this.m_TextString);
        }

        //m_Location
        if (this.m_Location == null)
        {
          writer.Write(false);
        }
        else
        {
          writer.Write(true);
          this.m_Location.Serialize(writer);
        }

        //m_FontFaceName
        if (this.m_FontFaceName == null)
        {
          writer.Write(false);
        }
        else
        {
          writer.Write(true);
          writer.Write(this.m_FontFaceName);
        }

        // FontStyle is written as its int value and cast back on read.
        writer.Write((int)this.m_FontStyle);
        writer.Write(this.m_TextHeight);

        //Character support
        writer.Write(this.m_HorizontalCharGap);
        writer.Write(this.m_CharacterAngle);
        writer.Write(this.m_ObliqueAngle);
        writer.Write(this.m_CharacterScaleX);
        writer.Write(this.m_CharacterScaleY);
        writer.Write(this.m_CharacterAutoKern);
        writer.Write(this.m_CharacterBackward);
        writer.Write(this.m_CharacterUpsideDown);
        writer.Write(this.m_IncludeCharacterBorder);

        // A null list is written as a single false flag; a non-null list as true, the count, then
        // one flagged entry per element.
        if (this.m_HatchPatternList == null)
        {
          writer.Write(false);
        }
        else
        {
          writer.Write(true);

          writer.Write(this.m_HatchPatternList.Count);
          for (int i = 0; i < this.m_HatchPatternList.Count; ++i)
          {
            if (this.m_HatchPatternList[i] == null)
            {
              writer.Write(false);
            }
            else
            {
              writer.Write(true);

              // Style goes before the pattern data so the reader can create the right subclass
              // before deserializing it.
              writer.Write((int)this.m_HatchPatternList[i].Style);

              this.m_HatchPatternList[i].Serialize(writer, serializeVersion);
            }
          }
        }
      }
    }
    #endregion

    #region IBinarySerializable Members

    /// <summary>
    /// Only sets the flag; the work happens on the next GetLoadedData or bounding-box read.
    /// </summary>
    public void InvalidateLoadedData()
    {
      m_DataIsDirty = true;
    }

    /// <summary>
    /// Returns the cached array itself, not a copy, rebuilding it first if any outline setting
    /// changed.
    /// </summary>
    public int[] GetLoadedData()
    {
      LoadAndCalculate();

      return m_GetLoadedData;
    }

    /// <summary>
    /// Location is not part of the outline data, so this does not invalidate the cache.
    /// </summary>
    public void SetLocation(IxtadorPoint point)
    {
      m_Location.Copy(point);
    }

    /// <summary>
    /// AddRange throws ArgumentNullException for a null sequence; the patterns are added by
    /// reference.
    /// </summary>
    public void AddHatchPatterns(IEnumerable<HatchPattern> hatchPatternsToAdd)
    {
      m_HatchPatternList.AddRange(hatchPatternsToAdd);

      InvalidateLoadedData();
    }

    /// <summary>
    /// Clearing invalidates the cache even when the list was already empty.
    /// </summary>
    public void ClearHatchPatterns()
    {
      m_HatchPatternList.Clear();
      InvalidateLoadedData();
    }
    #endregion

    #region my stuff
    /// <summary>
    /// Gets and sets the IXTADOR_TTF_FONT_FACE code in the TTF escape code processing. The name of the internal "vector 
    /// fonts" are listed in the .ttf file.
    /// </summary>
    public string FontFaceName
    {
      get { return m_FontFaceName; }
      set
      {
        // Assigning the current value leaves the cache valid; the same guard appears in each
        // outline setter below.
        if (m_FontFaceName != value)
        {
          m_FontFaceName = value;
          InvalidateLoadedData();
        }
      }
    }

    /// <summary>
    /// Gets and sets the NGE_TTF_FONT_STYLE as Bold/Italic/Underline/Regular.
    /// </summary>
    public FontStyle FontStyle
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
    /// Gets and sets the IXTADOR_TEXT_HEIGHT value in the TTF escape code processing.
    /// </summary>
    public float TextHeight
    {
      get { return m_TextHeight; }
      set
      {
        if (m_TextHeight != value)
        {
          m_TextHeight = value;
          InvalidateLoadedData();
        }
      }
    }

    /// <summary>
    /// The text that is appended to the engine on each load; setting the same string again does not
    /// force a reload.
    /// </summary>
    public string TextString
    {
      get { return m_TextString; }
      set
      {
        if (m_TextString != value)
        {
          m_TextString = value;
          InvalidateLoadedData();
        }
      }
    }

    #region Character related properties
    /// <summary>
    /// Gets and sets the IXTADOR_HORIZONTAL_CHAR_GAP value in the TTF escape code processing.
    /// </summary>
    public float InterCharacterSpacing
    {
      get { return m_HorizontalCharGap; }
      set
      {
        if (m_HorizontalCharGap != value)
        {
          m_HorizontalCharGap = value;
          InvalidateLoadedData();
        }
      }
    }

    /// <summary>
    /// Gets and sets the IXTADOR_CHAR_ANGLE value in the TTF escape code processing.
    /// </summary>
    public float CharacterAngle
    {
      get { return m_CharacterAngle; }
      set
      {
        if (m_CharacterAngle != value)
        {
          m_CharacterAngle = value;
          InvalidateLoadedData();
        }
      }
    }

    /// <summary>
    /// Gets and sets the IXTADOR_CHAR_SCALEX value in the TTF escape code processing.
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
    /// Gets and sets the IXTADOR_CHAR_SCALEY value in the TTF escape code processing.
    /// </summary>
    public float CharacterScaleY
    {
      get { return m_CharacterScaleY; }
      set
      {
        if (m_CharacterScaleY != value)
        {
          m_CharacterScaleY = value;
          InvalidateLoadedData();
        }
      }
    }

    /// <summary>
    /// Gets and sets the IXTADOR_CHAR_AUTOKERN value in the TTF escape code processing.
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
    /// Gets and sets the IXTADOR_CHAR_BACKWARD value in the TTF escape code processing.
    /// </summary>
    public bool CharacterBackward
    {
      get { return m_CharacterBackward; }
      set
      {
        if (m_CharacterBackward != value)
        {
          m_CharacterBackward = value;
          InvalidateLoadedData();
        }
      }
    }

    /// <summary>
    /// Gets and sets the IXTADOR_CHAR_UPSIDE_DOWN value in the TTF escape code processing.
    /// </summary>
    public bool CharacterUpsideDown
    {
      get { return m_CharacterUpsideDown; }
      set
      {
        if (m_CharacterUpsideDown != value)
        {
          m_CharacterUpsideDown = value;
          InvalidateLoadedData();
        }
      }
    }

    /// <summary>
    /// Gets and sets the IXTADOR_INCLUDE_BORDER value in the TTF escape code processing.
    /// </summary>
    public bool IncludeCharacterBorder
    {
      get { return m_IncludeCharacterBorder; }
      set
      {
        if (m_IncludeCharacterBorder != value)
        {
          m_IncludeCharacterBorder = value;
          InvalidateLoadedData();
        }
      }
    }

    /// <summary>
    /// Each call returns a new read-only wrapper over a copied list, so callers cannot add or
    /// remove patterns, though the pattern objects are the same instances.
    /// </summary>
    public ReadOnlyCollection<HatchPattern> HatchPatternList
    {
      get
      {
        return new List<HatchPattern>(m_HatchPatternList).AsReadOnly();
      }
    }
    #endregion

    /// <summary>
    /// Gets the text lower left location.
    /// </summary>
    public IxtadorPointReadOnly Location
    {
      get { return new IxtadorPointReadOnly(m_Location); }
    }

    /// <summary>
    /// Gets and sets the text string rotation angle in degrees. Built-in SimpleText parameter.
    /// </summary>
    public float TextAngle
    {
      // Like ScaleX, ScaleY and ItalicAngle, this setter does not mark data dirty.
      get { return m_TextAngle; }
      set { m_TextAngle = value; }
    }

    /// <summary>
    /// Gets and sets the multiplier of the width of each character, from 0-1 or 100. Built-in SimpleText parameter.
    /// </summary>
    public float ScaleX
    {
      get { return m_ScaleX; }
      set { m_ScaleX = value; }
    }

    /// <summary>
    /// Gets and sets the multiplier of the height of each character, from 0-1 or 100. Built-in SimpleText parameter.
    /// </summary>
    public float ScaleY
    {
      get { return m_ScaleY; }
      set { m_ScaleY = value; }
    }

    /// <summary>
    /// A character italic angle or slant in degrees, positive is counter-clockwise and negative is clockwise 
    /// rotation ( no script positions text horizontally). Built-in SimpleText parameter.
    /// </summary>
    public float ItalicAngle
    {
      get { return m_ItalicAngle; }
      set { m_ItalicAngle = value; }
    }

    /// <summary>
    /// Gets the Character Bounding Box Lower Left (CBB) as a IxtadorPoint.
    /// </summary>
    public IxtadorPointReadOnly CbnLowerLeft
    {
      get
      {
        // Loads first so the corners match the current settings, which may make this getter run
        // the native engine.
        LoadAndCalculate();
        if (m_CharacterBoundingBoxLowerLeft == null)
        {
          return null;
        }
        else
        {
          return m_CharacterBoundingBoxLowerLeft.AsReadOnly();
        }
      }
    }

    /// <summary>
    /// Gets the Character Bounding Box Upper Right (CBB) as a IxtadorPoint.
    /// </summary>
    public IxtadorPointReadOnly CbnUpperRight
    {
      get
      {
        LoadAndCalculate();
        if (m_CharacterBoundingBoxUpperRight == null)
        {
          return null;
        }
        else
        {
          return m_CharacterBoundingBoxUpperRight.AsReadOnly();
        }
      }
    }

    /// <summary>
    /// Throws InvalidCastException if the source is not a IxtadorSimpleText. The oblique angle is
    /// not copied.
    /// </summary>
    protected override void CopyShape(IxtadorShape sourceShape)
    {
      // The outline setters below each mark the cache dirty when a value differs.
      IxtadorSimpleText sst = (IxtadorSimpleText)sourceShape;

      FontFaceName = sst.FontFaceName;
      FontStyle = sst.FontStyle;

      CharacterAngle = sst.CharacterAngle;
      CharacterAutoKern = sst.CharacterAutoKern;
      CharacterBackward = sst.CharacterBackward;
      CharacterScaleX = sst.CharacterScaleX;
      CharacterScaleY = sst.CharacterScaleY;
      CharacterUpsideDown = sst.CharacterUpsideDown;
      IncludeCharacterBorder = sst.IncludeCharacterBorder;
      InterCharacterSpacing = sst.InterCharacterSpacing;
      TextHeight = sst.TextHeight;
      TextAngle = sst.TextAngle;
      ItalicAngle = sst.ItalicAngle;

      SetLocation(sst.Location.ToIxtadorPoint());
      ScaleX = sst.ScaleX;
      ScaleY = sst.ScaleY;

      // Source patterns are deep-cloned, so later edits to either shape's patterns do not affect
      // the other.
      ClearHatchPatterns();
      AddHatchPatterns(HatchUtil.CreateDeepClone(sst.HatchPatternList));
      
      TextString = sst.TextString;

      // Forces a reload even when every copied value matched, and drops the old array so it cannot
      // be returned before the reload.
      m_DataIsDirty = true;
      m_GetLoadedData = null;
    }

    /// <summary>
    /// Gets the base point of this shape.
    /// </summary>
    public override IxtadorPointReadOnly BasePoint
    {
      // Base point is the text location.
      get { return m_Location.AsReadOnly(); }
    }

    /// <summary>
    /// Gets the IxtadorShapeType for this instance.
    /// </summary>
    public override IxtadorShapeType ShapeType
    {
      get { return IxtadorShapeType.SimpleText; }
    }

    public override string ToString()
    {
      return @"String:" + this.m_TextString.ToString()
                + @" TextHeight:" + this.m_TextHeight.ToString(System.Globalization.CultureInfo.CurrentCulture)
                + @" FontStyle:" + this.m_FontStyle.ToString()
                + @" FontFace:" + this.FontFaceName.ToString()
                + string.Empty;
    }
    #endregion

    /// <summary>
    /// Versions up to 10.02 use the old layout; from 10.03 strings go through SerializeHelper and
    /// ScaleX and ScaleY follow the text height.
    /// </summary>
    public override void Serialize(BinaryWriter writer, float serializeVersion)
    {
      if (serializeVersion <= 10.02f)
      {
        SerializeOld(writer, serializeVersion);
        return;
      }

      if (serializeVersion >= 10.03f)
      {
        base.Serialize(writer, serializeVersion);

        // No separate null flag is written for the text here, unlike the old layout.
        SerializeHelper.SerializeStringAsBytes(writer, this.m_TextString);

        if (this.m_Location == null)
        {
          writer.Write(false);
        }
        else
        {
          writer.Write(true);
          this.m_Location.Serialize(writer);
        }

        SerializeHelper.SerializeStringAsBytes(writer, this.FontFaceName);

        writer.Write((int)this.FontStyle);
        writer.Write(this.TextHeight);

        //v10.01 moved this out of base class, back to simple text for old files
        writer.Write(this.m_ScaleX);
        writer.Write(this.m_ScaleY);

        //Character support
        writer.Write(this.InterCharacterSpacing);
        writer.Write(this.CharacterAngle);
        writer.Write(this.m_ObliqueAngle);
        writer.Write(this.m_CharacterScaleX);
        writer.Write(this.m_CharacterScaleY);
        writer.Write(this.m_CharacterAutoKern);
        writer.Write(this.m_CharacterBackward);
        writer.Write(this.m_CharacterUpsideDown);
        writer.Write(this.m_IncludeCharacterBorder);

        // Same list layout as SerializeOld: flag, count, then a flag per entry followed by style
        // and pattern data.
        if (this.m_HatchPatternList == null)
        {
          writer.Write(false);
        }
        else
        {
          writer.Write(true);

          writer.Write(this.m_HatchPatternList.Count);
          for (int i = 0; i < this.m_HatchPatternList.Count; ++i)
          {
            if (this.m_HatchPatternList[i] == null)
            {
              writer.Write(false);
            }
            else
            {
              writer.Write(true);

              writer.Write((int)this.m_HatchPatternList[i].Style);

              this.m_HatchPatternList[i].Serialize(writer, serializeVersion);
            }
          }
        }
      }
    }

    /// <summary>
    /// Must mirror Serialize for the same version: old layout up to 10.02, new layout from 10.03.
    /// </summary>
    public override void Deserialize(BinaryReader reader, float deserializeVersion)
    {
      if(deserializeVersion <= 10.02f)
      {
        DeserializeOld(reader, deserializeVersion);
        return;
      }

      if (deserializeVersion >= 10.03f)
      {
        base.Deserialize(reader, deserializeVersion);

        // Read in the same position and encoding that Serialize used for the text.
        this.m_TextString = SerializeHelper.DeserializeStringAsBytes(reader);

        // A true flag means location data follows and is read into the existing point.
        if (reader.ReadBoolean())
        {
          this.m_Location.Deserialize(reader);
        }
        else//null
        {
          this.m_Location = null;
        }

        this.m_FontFaceName = SerializeHelper.DeserializeStringAsBytes(reader);

        // Fields from here on follow Serialize's order exactly, with ScaleX and ScaleY before the
        // character fields.
        this.m_FontStyle = (FontStyle)reader.ReadInt32();
        this.m_TextHeight = reader.ReadSingle();

        this.m_ScaleX = reader.ReadSingle();
        this.m_ScaleY = reader.ReadSingle();

        this.m_HorizontalCharGap = reader.ReadSingle();
        this.m_CharacterAngle = reader.ReadSingle();
        this.m_ObliqueAngle = reader.ReadSingle();
        this.m_CharacterScaleX = reader.ReadSingle();
        this.m_CharacterScaleY = reader.ReadSingle();
        this.m_CharacterAutoKern = reader.ReadBoolean();
        this.m_CharacterBackward = reader.ReadBoolean();
        this.m_CharacterUpsideDown = reader.ReadBoolean();
        this.m_IncludeCharacterBorder = reader.ReadBoolean();

        // A false flag leaves the current list unchanged; true replaces it with a new list built
        // from the stream.
        if (reader.ReadBoolean())//!null
        {
          this.m_HatchPatternList = new List<HatchPattern>();

          int c = reader.ReadInt32();
          for (int i = 0; i < c; ++i)
          {
            if (reader.ReadBoolean())
            {
              HatchingStyle style = (HatchingStyle)reader.ReadInt32();

              HatchPattern hp = null;

              // The style value chooses which HatchPattern subclass to create before its data is
              // read.
              switch (style)
              {
                case HatchingStyle.Line:
                  hp = new HatchPatternLine();
                  break;
                case HatchingStyle.OffsetFill:
                  hp = new HatchPatternOffset();
                  break;
                case HatchingStyle.OffsetInOut:
                  hp = new HatchPatternOffsetInOut();
                  break;
                case HatchingStyle.Helix:
                  hp = new HatchPatternHelix();
                  break;
              }

              hp.Deserialize(reader, deserializeVersion);

              this.m_HatchPatternList.Add(hp);
            }
            else
            {
              this.m_HatchPatternList.Add(null);
            }
          }
        }

        // Fields were assigned directly, so the cache is marked dirty for the next load.
        this.m_DataIsDirty = true;
      }
    }
  }
}
