/*
 * Holds the settings for an offset-fill hatch and supports copying, comparing, scaling and binary
 * round-tripping them. The settings are a gap, an offset style, a corner style, an offset
 * algorithm and the inherited ApplySmoothing flag. Serialize and Deserialize must agree on field
 * order: the gap as a float, then the three enums as 32-bit ints, then the smoothing flag only
 * when the version is at least 30. Clone and IsPatternEqual cover the same five settings, so a new
 * setting has to be added to all four methods to keep copies equal and streams readable.
 */
using System.IO;

namespace Ixtador.Framework.Hatch
{
  /// <summary>
  /// An object containing the necessary information to be able to draw an offset fill hatch.
  /// </summary>
  public class HatchPatternOffset : HatchPattern
  {
    /// <summary>
    /// Distance between successive offset lines; the only value Scale changes.
    /// </summary>
    private float m_OffsetGap;
    private HatchOffsetStyle m_OffsetStyle;
    private HatchCornerStyle m_CornerStyle;
    private HatchOffsetAlgorithm m_OffsetAlgorithm;

    /// <summary>
    /// Gets or sets the hatch offset algorithm to be used
    /// </summary>
    /// <value>A HatchOffsetAlgorithm containing the hatch offset algorithm to be used</value>
    public HatchOffsetAlgorithm OffsetAlgorithm
      {
        get { return m_OffsetAlgorithm; }
        set { m_OffsetAlgorithm = value; }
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
    /// Gets or sets the offset spacing for the offset hatch
    /// </summary>
    /// <value>A float specifying the offset spacing for the offset singlefill hatch object
    /// </value>
    public float OffsetGap
      {
        get { return m_OffsetGap; }
        set { m_OffsetGap = value; }
      }

        
    /// <summary>
    /// Gets or sets the style of the offset fill pattern
    /// </summary>
    /// <value>A HatchOffsetStyle containing the style of the hatch pattern when offsetting</value>
    public HatchOffsetStyle OffsetStyle
      {
        get { return m_OffsetStyle; }
        set { m_OffsetStyle = value; }
      }

        

    /// <summary>
    /// Gets the hatching style of the current hatch object.
    /// </summary>
    /// <value>A HatchingStylevalue that indicates the hatch style of the current hatch object.</value>
    public override HatchingStyle Style
      {
        // Fixed value that IsPatternEqual checks on the other pattern before it casts it to this
        // type.
        get { return HatchingStyle.OffsetFill; }
      }

    /// <summary>
    /// Clones a HatchPattern object
    /// </summary>
    /// <returns>A copy of the HatchPattern object
    /// </returns>
    public override HatchPattern Clone()
      {
        // The new object is built with the parameterless constructor and then filled property by
        // property. Every copied value is a float, an enum or a bool, so the copy shares no state
        // with the source.
        HatchPatternOffset cloneObj = new HatchPatternOffset();

        cloneObj.OffsetGap = OffsetGap;
        cloneObj.CornerStyle = CornerStyle;
        cloneObj.OffsetAlgorithm = OffsetAlgorithm;
        cloneObj.OffsetStyle = OffsetStyle;
        // ApplySmoothing belongs to the base class, and copying it keeps a clone equal under
        // IsPatternEqual, which also compares it.
        cloneObj.ApplySmoothing = ApplySmoothing;

        return cloneObj;
      }

    /// <summary>
    /// Determines if two hatch patterns are the same type with same settings
    /// </summary>
    /// <param name="hatchPattern">The hatch pattern to compare to this hatch pattern</param>
    /// <returns>True, if the two hatch patterns are the same type with the same settings; otherwise, false</returns>
    public override bool IsPatternEqual(HatchPattern hatchPattern)
      {
        // The Style check is what makes the cast below valid: any pattern that reports OffsetFill
        // is treated as a HatchPatternOffset.
        if (hatchPattern.Style == HatchingStyle.OffsetFill) 
          {
            HatchPatternOffset compareObj = (HatchPatternOffset) hatchPattern;

            //see if they are the same corner style
            if (compareObj.CornerStyle != CornerStyle)
              return false;
              
            //see if they are the same offset algorithms
            if (compareObj.OffsetAlgorithm != OffsetAlgorithm)
              return false;

            //see if they are the same offset gap
            if (compareObj.OffsetGap != OffsetGap)
              return false;
              
            //see if they are the same offset style
            if (compareObj.OffsetStyle != OffsetStyle)
              return false;

            // The gap above is compared with exact float equality, so gaps that differ only by
            // rounding count as different patterns.
            if (compareObj.ApplySmoothing != ApplySmoothing)
              return false;
              
                
            //if got this faras, it must be same
            return true;
          }
        else
          {
            // A pattern of any other style is never equal, whatever its settings.
            return false;
          }
      }

    /// <summary>
    /// Scales the hatch pattern by the scale factor indicated
    /// </summary>
    /// <param name="scaleFactor">The factor by which to scale the hatch pattern dimensions</param>
    public override void Scale(float scaleFactor)
      {
        // Only the gap is a length; the styles and the algorithm are left alone. For example, a
        // gap of 2.5 with a factor of 2 becomes 5.0, a factor of 0 makes it 0, and a negative
        // factor makes it negative.
        m_OffsetGap *= scaleFactor;
      }

    /// <summary>
    /// Serializes the hatch pattern to the writer provided at the specified serialize version
    /// </summary>
    /// <param name="writer">The BinaryWriter to use for serializing the hatch pattern</param>
    /// <param name="serializeVersion">The version number for serializing the hatch pattern</param>
    public override void Serialize(BinaryWriter writer, float serializeVersion)
      {
          // Each enum is written as its int value so that Deserialize can cast it back. The write
          // order here must match the read order there exactly.
          writer.Write(m_OffsetGap);
          writer.Write((int) m_OffsetStyle);
          writer.Write((int) m_CornerStyle);
          // The smoothing flag is appended after the algorithm only for version 30 or later, so a
          // stream written for an older version ends at this point.
          writer.Write((int) m_OffsetAlgorithm);

          //Ver-18.0 needs the following...
          if (serializeVersion >= 30.0f)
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
        // Fields are read in the order Serialize writes them. An int that matches no enum member
        // is still cast without error, because C# enum casts do not check the range.
        m_OffsetGap = reader.ReadSingle();
        m_OffsetStyle = (HatchOffsetStyle) reader.ReadInt32();
        m_CornerStyle = (HatchCornerStyle) reader.ReadInt32();
        // For versions below 30 nothing more is read, and ApplySmoothing keeps whatever value the
        // object already had.
        m_OffsetAlgorithm = (HatchOffsetAlgorithm) reader.ReadInt32();

        //Ver-18.0 needs the following...
        if (deserializeVersion >= 30.0f)
            ApplySmoothing = reader.ReadBoolean();
      }
  }
}
