/*
 * Holds the settings for a hatch that draws offsets both inside and outside a boundary. Each side
 * has its own gap and maximum count, and the two sides share a corner style, an offset algorithm
 * and the inherited ApplySmoothing flag. Clone, IsPatternEqual, Scale and the binary Serialize and
 * Deserialize pair each handle these fields. The write and read orders must stay identical: inside
 * gap, inside count, outside gap, outside count, corner style, algorithm, then the smoothing flag
 * only from LorderiaVersion.Version3000 on.
 */
using System;
using System.IO;

namespace Lorderia.Framework.Hatch
{
  /// <summary>
  /// An object containing the necessary information to be able to draw an inside and outside offset hatch.
  /// </summary>
  [Serializable]
  public class HatchPatternOffsetInOut : HatchPattern
  {
    /// <summary>
    /// The inside gap and inside count form a pair that describes the offsets drawn on the inner
    /// side.
    /// </summary>
    private float m_InsideOffsetGap;
    private int m_InsideOffsetCount;
    /// <summary>
    /// The outside gap and outside count form the same kind of pair for the outer side; gaps are
    /// lengths and counts are plain integers.
    /// </summary>
    private float m_OutsideOffsetGap;
    private int m_OutsideOffsetCount;
    private HatchCornerStyle m_CornerStyle;
    private HatchOffsetAlgorithm m_OffsetAlgorithm;

    /// <summary>
    /// Gets the hatching style of the current hatch object.
    /// </summary>
    /// <value>A HatchingStylevalue that indicates the hatch style of the current hatch object.</value>
    public override HatchingStyle Style
      {
        // Fixed value that IsPatternEqual checks before it casts another pattern to this type.
        get { return HatchingStyle.OffsetInOut; }
      }


        
    /// <summary>
    /// Gets or sets the inside offset spacing for the offset hatch pattern
    /// </summary>
    /// <value>A float specifying the inside offset spacing for the offset in/out hatch pattern object
    /// </value>
    public float InsideOffsetGap
      {
        get { return m_InsideOffsetGap; }
        set { m_InsideOffsetGap = value; }
      }

        
    /// <summary>
    /// Gets or sets the maximum number of inside offsets to be drawn
    /// </summary>
    /// <value>An int specifying the maximum number of inside offsets to be drawn
    /// </value>
    public int InsideOffsetCount
      {
        get { return m_InsideOffsetCount; }
        set { m_InsideOffsetCount = value; }
      }

        
    /// <summary>
    /// Gets or sets the outside offset spacing for the offset fill pattern
    /// </summary>
    /// <value>A float containing the outside offset spacing for the offset fill pattern
    /// </value>
    public float OutsideOffsetGap
      {
        get { return m_OutsideOffsetGap; }
        set { m_OutsideOffsetGap = value; }
      }

        
    /// <summary>
    /// Gets or sets the maximum number of outside offsets to be drawn
    /// </summary>
    /// <value>An int specifying the maximum number of outside offsets to be drawn
    /// </value>
    public int OutsideOffsetCount
      {
        get { return m_OutsideOffsetCount; }
        set { m_OutsideOffsetCount = value; }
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
    /// Clones a HatchPattern object
    /// </summary>
    /// <returns>A copy of the HatchPattern object
    /// </returns>
    public override HatchPattern Clone()
      {
        // Copies all six settings and the base-class smoothing flag. Since every value is a
        // number, an enum or a bool, the clone shares no state with this object.
        HatchPatternOffsetInOut cloneObj = new HatchPatternOffsetInOut();

        cloneObj.InsideOffsetCount = InsideOffsetCount;
        cloneObj.InsideOffsetGap = InsideOffsetGap;
        cloneObj.OutsideOffsetCount = OutsideOffsetCount;
        cloneObj.OutsideOffsetGap = OutsideOffsetGap;
        cloneObj.CornerStyle = CornerStyle;
        cloneObj.OffsetAlgorithm = OffsetAlgorithm;
        // Without this line a clone would differ from its source under IsPatternEqual, which
        // compares ApplySmoothing.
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
        // The Style check guards the cast: any pattern that reports OffsetInOut is treated as a
        // HatchPatternOffsetInOut.
        if (hatchPattern.Style == HatchingStyle.OffsetInOut) 
          {
            HatchPatternOffsetInOut compareObj = (HatchPatternOffsetInOut) hatchPattern;

            //see if they are the same corner style
            if (compareObj.CornerStyle != CornerStyle)
              return false;
              
            //see if same inside offset counts
            if (compareObj.InsideOffsetCount != InsideOffsetCount)
              return false;

            //see if the same inside offset gaps
            if (compareObj.InsideOffsetGap != InsideOffsetGap)
              return false;
              
            //see if they are the same offset algorithm
            if (compareObj.OffsetAlgorithm != OffsetAlgorithm)
              return false;

            //see if same outside offset counts
            if (compareObj.OutsideOffsetCount != OutsideOffsetCount)
              return false;

            //see if the same outside offset gaps
            if (compareObj.OutsideOffsetGap != OutsideOffsetGap)
              return false;

            // Returns false at the first differing setting. Gaps are compared with exact float
            // equality, so values that differ only by rounding are not equal.
            if (compareObj.ApplySmoothing != ApplySmoothing)
              return false;

            //if got this faras, it must be same
            return true;
          }
        else
          {
            // Patterns of another style never match this one.
            return false;
          }
      }

    /// <summary>
    /// Scales the hatch pattern by the scale factor indicated
    /// </summary>
    /// <param name="scaleFactor">The factor by which to scale the hatch pattern dimensions</param>
    public override void Scale(float scaleFactor)
      {
        // Both gaps are scaled, but the counts are not. For example, an inside gap of 1.5 with a
        // count of 4 and a factor of 2 becomes a gap of 3.0 that still has a count of 4.
        m_InsideOffsetGap *= scaleFactor;
        m_OutsideOffsetGap *= scaleFactor;
      }

    /// <summary>
    /// Serializes the hatch pattern to the writer provided at the specified serialize version
    /// </summary>
    /// <param name="writer">The BinaryWriter to use for serializing the hatch pattern</param>
    /// <param name="serializeVersion">The version number for serializing the hatch pattern</param>
    public override void Serialize(BinaryWriter writer, float serializeVersion)
      {
        // The gaps go out as floats and the counts as 32-bit ints, in exactly the order
        // Deserialize reads them.
        writer.Write(m_InsideOffsetGap);
        writer.Write(m_InsideOffsetCount);
        writer.Write(m_OutsideOffsetGap);
        writer.Write(m_OutsideOffsetCount);
        writer.Write((int) m_CornerStyle);
        // Enums are written as their int values. The smoothing flag follows only when the target
        // version is at least LorderiaVersion.Version3000.
        writer.Write((int) m_OffsetAlgorithm);

        //Ver-18.0 needs the following...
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
        // Reads each field back in the same order and with the same width that Serialize writes
        // it.
        m_InsideOffsetGap = reader.ReadSingle();
        m_InsideOffsetCount = reader.ReadInt32();
        m_OutsideOffsetGap = reader.ReadSingle();
        m_OutsideOffsetCount = reader.ReadInt32();
        m_CornerStyle = (HatchCornerStyle) reader.ReadInt32();
        // Out-of-range ints still cast to the enum without error. For older versions no flag is
        // read, so ApplySmoothing keeps its current value.
        m_OffsetAlgorithm = (HatchOffsetAlgorithm) reader.ReadInt32();

        //Ver-18.0 needs the following...
        if (deserializeVersion >= LorderiaVersion.Version3000)
            ApplySmoothing = reader.ReadBoolean();
      }
  }
}
