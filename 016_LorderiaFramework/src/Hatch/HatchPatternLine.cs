using System;
using System.IO;

namespace Lorderia.Framework.Hatch
{
  /// <summary>
  /// An object containing the necessary information to be able to draw a single hatch line hatched hatch.
  /// </summary>
  [Serializable]
  public class HatchPatternLine : HatchPattern
  {
    private float m_BorderGap;
    private float m_Spacing;
    private float m_Angle;
    private float m_BaseX;
    private float m_BaseY;
    private HatchCornerStyle m_CornerStyle;
    private HatchLineBorderGapDirection m_BorderGapDirection;
    private HatchLineStyle m_LineStyle;
    private HatchOffsetAlgorithm m_OffsetAlgorithm;

    private bool m_WithOffset;

    /// <summary>
    /// Initializes a new instance of the <see cref="HatchPatternLine"/> class.
    /// </summary>
    public HatchPatternLine()
      {
        m_WithOffset = true;
        ApplySmoothing = true;
      }

    /// <summary>
    /// Gets the hatching style of the current hatch object.
    /// </summary>
    /// <value>A HatchingStylevalue that indicates the hatch style of the current hatch object.</value>
    public override HatchingStyle Style
      {
        get { return HatchingStyle.Line; }
      }

    /// <summary>
    /// Gets or sets the border gap of the line hatch object
    /// </summary>
    /// <value>A float specifying the total border gap of the line hatch</value>
    public float BorderGap
    {
      get { return m_BorderGap; }
      set { m_BorderGap = value; }
    }
    /// <summary>
    /// Gets or sets a HatchLineStyle that defines if the line hatch pattern is a single line or a double line hatch pattern
    /// </summary>
    /// <value>A HatchLineStyle defining if the line hatch pattern is a single line or a double line hatch pattern</value>
    public HatchLineStyle LineStyle
      {
        get { return m_LineStyle; }
        set { m_LineStyle = value; }
      }

    /// <summary>
    /// Gets or sets a boolean defining if the hatch pattern begins with an inside offset to match the
    /// region to be hatched
    /// </summary>
    /// <value>A boolean defining if the hatch pattern begins with an inside offset to match the
    /// region to be hatched</value>
    public bool WithOffset
      {
        get { return m_WithOffset; }
        set { m_WithOffset = value; }
      }

    /// <summary>
    /// Gets or sets a HatchLineBorderGapDirection defining if the border gap values represent the total border gap or
    /// border gap offset values
    /// </summary>
    /// <value>A HatchLineBorderGapDirection defining if the border gap values represent the total border gap or
    /// border gap offset values</value>
    public HatchLineBorderGapDirection BorderGapDirection
      {
        get { return m_BorderGapDirection; }
        set { m_BorderGapDirection = value; }
      }

    /// <summary>
    /// Gets or sets the corner style of the hatch offset line
    /// </summary>
    /// <value>A HatchCornerStyle containing the corner style of the hatch offset line</value>
    public HatchCornerStyle CornerStyle
      {
        get { return m_CornerStyle; }
        set { m_CornerStyle = value; }
      }

    /// <summary>
    /// Gets or sets the line spacing of the line hatch
    /// </summary>
    /// <value>A float specifying the nominal line spacing of the line hatch
    /// </value>
    public float Spacing
      {
        get { return m_Spacing; }
        set { m_Spacing = value; }
      }

    /// <summary>
    /// Gets or sets the hatchline angle
    /// </summary>
    /// <value>A float specifying the hatchline angle in degrees measured CCW from the positive X-axis
    /// </value>
    public float Angle
      {
        get { return m_Angle; }
        set { m_Angle = value; }
      }

    /// <summary>
    /// Gets or sets the x-coordinate of the hatch line origin.
    /// </summary>
    /// <value>A float specifying the x-coordinate of the hatch line origin</value>
    public float BaseX
      {
        get { return m_BaseX; }
        set { m_BaseX = value; }
      }

    /// <summary>
    /// Gets or sets the y-coordinate of the hatch line origin.
    /// </summary>
    /// <value>A float specifying the y-coordinate of the hatch line origin</value>
    public float BaseY
      {
        get { return m_BaseY; }
        set { m_BaseY = value; }
      }

    /// <summary>
    /// Gets or sets the hatch offset algorithm to be used
    /// </summary>
    /// <value>A HatchOffsetAlgorithm containing the hatch offset algorithm to be used</value>
    public HatchOffsetAlgorithm OffsetAlgorithm
      {
        get { return m_OffsetAlgorithm; }
        set { m_OffsetAlgorithm = value; }
      }

    /// <summary>Joins the ends of neighbouring hatch lines along the outline.</summary>
    public bool ConnectFrame { get; set; }

    /// <summary>Spreads the lines evenly over the filled width.</summary>
    public bool UniformLine { get; set; }

    /// <summary>Fills with circular paths (HatchPatternCircle) instead of straight lines.</summary>
    public bool CircleHatchEnable { get; set; }

    /// <summary>Places the lines over all outlines together rather than each on its own.</summary>
    public bool GlobalCal { get; set; }

    /// <summary>How many times the fill is made; each time turns by OffsetAngle and moves in by InwardScale.</summary>
    public int FillTimes { get; set; }

    public float OffsetAngle { get; set; }

    /// <summary>Repeats the fill for 3D marking, FillTimes times.</summary>
    public bool Mark3DStyle { get; set; }

    public float InwardScale { get; set; }

    /// <summary>How far the first and the last hatch line are moved in.</summary>
    public float FirstLineOffset { get; set; }

    public float EndLineOffset { get; set; }

    /// <summary>How far each hatch line starts later and ends earlier.</summary>
    public float StartOffset { get; set; }

    public float EndOffset { get; set; }

    public float LineReduction { get; set; }

    /// <summary>
    /// Clones a HatchPattern object
    /// </summary>
    /// <returns>A copy of the HatchPattern object
    /// </returns>
    public override HatchPattern Clone()
      {
        HatchPatternLine cloneObj = new HatchPatternLine();

        cloneObj.Angle = Angle;
        cloneObj.BaseX = BaseX;
        cloneObj.BaseY = BaseY;
        cloneObj.BorderGap = BorderGap;
        cloneObj.BorderGapDirection = BorderGapDirection;
        cloneObj.CornerStyle = CornerStyle;
        cloneObj.LineStyle = LineStyle;
        cloneObj.Spacing = Spacing;
        cloneObj.WithOffset = WithOffset;
        cloneObj.OffsetAlgorithm = OffsetAlgorithm;
        cloneObj.ApplySmoothing = ApplySmoothing;
        cloneObj.ConnectFrame = ConnectFrame;
        cloneObj.UniformLine = UniformLine;
        cloneObj.CircleHatchEnable = CircleHatchEnable;
        cloneObj.GlobalCal = GlobalCal;
        cloneObj.FillTimes = FillTimes;
        cloneObj.OffsetAngle = OffsetAngle;
        cloneObj.Mark3DStyle = Mark3DStyle;
        cloneObj.InwardScale = InwardScale;
        cloneObj.FirstLineOffset = FirstLineOffset;
        cloneObj.EndLineOffset = EndLineOffset;
        cloneObj.StartOffset = StartOffset;
        cloneObj.EndOffset = EndOffset;
        cloneObj.LineReduction = LineReduction;
        cloneObj.TagID = TagID;

        return cloneObj;
      }

    /// <summary>
    /// Determines if two hatch patterns are the same type with same settings
    /// </summary>
    /// <param name="hatchPattern">The hatch pattern to compare to this hatch pattern</param>
    /// <returns>True, if the two hatch patterns are the same type with the same settings; otherwise, false</returns>
    public override bool IsPatternEqual(HatchPattern hatchPattern)
      {
        if (hatchPattern.Style == HatchingStyle.Line) 
          {
            HatchPatternLine hatchLine = (HatchPatternLine) hatchPattern;

            //see if they are the same angle
            if (hatchLine.Angle != Angle)
              return false;

            //see if they are at the same hatch line origin
            if (hatchLine.BaseX != BaseX)
              return false;
            if (hatchLine.BaseY != BaseY)
              return false;

            //see if they have same border gap
            if (hatchLine.BorderGap != BorderGap)
              return false;
            if (hatchLine.BorderGapDirection != BorderGapDirection)
              return false;

              //see if have same line style - single or double
            if (hatchLine.LineStyle != LineStyle)
              return false;

              //see if same offset algorithm
            if (hatchLine.OffsetAlgorithm != OffsetAlgorithm)
              return false;

            //see if the same spacing
            if (hatchLine.Spacing != Spacing)
              return false;

            //see if has the same leading offset
            if (hatchLine.WithOffset != WithOffset)
              return false;

            if (hatchLine.ApplySmoothing != ApplySmoothing)
              return false;

            //if got this faras, they are the same
            return true;
          }
        else
          {
            return false;
          }
      }

    /// <summary>
    /// Scales the hatch pattern by the scale factor indicated
    /// </summary>
    /// <param name="scaleFactor">The factor by which to scale the hatch pattern dimensions</param>
    public override void Scale(float scaleFactor)
      {
        m_Spacing *= scaleFactor;
        m_BorderGap *= scaleFactor;
        m_BaseX *= scaleFactor;
        m_BaseY *= scaleFactor;
      }

    /// <summary>
    /// Serializes the hatch pattern to the writer provided at the specified serialize version
    /// </summary>
    /// <param name="writer">The BinaryWriter to use for serializing the hatch pattern</param>
    /// <param name="serializeVersion">The version number for serializing the hatch pattern</param>
    public override void Serialize(BinaryWriter writer, float serializeVersion)
      {
        //See if this is an older file version and if we need to use the original serializer
        if (serializeVersion <= LorderiaVersion.Version1001)
          {
            writer.Write(m_BorderGap);
            writer.Write(m_Spacing);
            writer.Write(m_Angle);
            writer.Write(m_BaseX);
            writer.Write(m_BaseY);
            writer.Write((int) m_CornerStyle);
            writer.Write((int) m_BorderGapDirection);
            writer.Write((int) m_LineStyle);
            writer.Write((int) m_OffsetAlgorithm);
          }
        else if (serializeVersion >= LorderiaVersion.Version1002)
          {
        writer.Write(m_BorderGap);
        writer.Write(m_Spacing);
        writer.Write(m_Angle);
        writer.Write(m_BaseX);
        writer.Write(m_BaseY);
        writer.Write((int) m_CornerStyle);
        writer.Write((int) m_BorderGapDirection);
        writer.Write((int) m_LineStyle);
        writer.Write((int) m_OffsetAlgorithm);
            writer.Write(m_WithOffset);
          }
        
        //Ver 18.0-0 needs the following
        if (serializeVersion >= LorderiaVersion.Version3000)
          writer.Write(ApplySmoothing);
      }

    /// <summary>
    /// Deserializes the hatch pattern from the reader provided which was serialized at the specified version
    /// </summary>
    /// <param name="reader">The BinaryReader to use for deserializing</param>
    /// <param name="deserializeVersion">The version number the hatch pattern was serialized
    /// </param>
    public override void Deserialize(BinaryReader reader, float deserializeVersion)
      {
        //Version 10.00 and 10.01 only
        if (deserializeVersion <= LorderiaVersion.Version1001)
          {
            m_BorderGap = reader.ReadSingle();
            m_Spacing = reader.ReadSingle();
            m_Angle = reader.ReadSingle();
            m_BaseX = reader.ReadSingle();
            m_BaseY = reader.ReadSingle();
            m_CornerStyle = (HatchCornerStyle) reader.ReadInt32();
            m_BorderGapDirection = (HatchLineBorderGapDirection) reader.ReadInt32();
            m_LineStyle = (HatchLineStyle) reader.ReadInt32();
            m_OffsetAlgorithm = (HatchOffsetAlgorithm) reader.ReadInt32();

            m_WithOffset = true; //this used to default to true
          }
        //Version 10.02 and up
        else if (deserializeVersion >= LorderiaVersion.Version1002)
      {
        m_BorderGap = reader.ReadSingle();
        m_Spacing = reader.ReadSingle();
        m_Angle = reader.ReadSingle();
        m_BaseX = reader.ReadSingle();
        m_BaseY = reader.ReadSingle();
        m_CornerStyle = (HatchCornerStyle) reader.ReadInt32();
        m_BorderGapDirection = (HatchLineBorderGapDirection) reader.ReadInt32();
        m_LineStyle = (HatchLineStyle) reader.ReadInt32();
        m_OffsetAlgorithm = (HatchOffsetAlgorithm) reader.ReadInt32();

            m_WithOffset = reader.ReadBoolean();
      }

        //Ver 18.0+ only
        if (deserializeVersion >= LorderiaVersion.Version3000)
          ApplySmoothing = reader.ReadBoolean();
      }
  }
}
