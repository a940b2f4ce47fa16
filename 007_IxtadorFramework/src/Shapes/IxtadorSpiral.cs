using System;
using System.Collections.Generic;
using System.IO;

namespace Ixtador.Framework.Shapes
{
  public class IxtadorSpiral : IxtadorShape, Serialize.IBinarySerializable
  {
    public IxtadorSpiral()
    {
      m_CenterPoint = new IxtadorPoint();
      m_Pitch = 0.1f;
      m_OuterRadius = 1.0f;
      m_Outwards = true;
    }

    private IxtadorPoint m_CenterPoint;
    private float m_Pitch;
    private float m_InnerRadius;
    private float m_OuterRadius;
    private int m_InnerRotations;
    private int m_OuterRotations;
    private bool m_Clockwise;
    private bool m_Outwards;
    private bool m_ReturnToStart;
    private float m_Angle;

    #region my stuff
    /// <summary>
    /// Gets and sets the center point.
    /// </summary>
    public IxtadorPoint CenterPoint
    {
      get { return m_CenterPoint; }
      set { m_CenterPoint = value; }
    }

    /// <summary>
    /// Gets and sets the distance between the Spiral and Spiral points.
    /// </summary>
    public float Pitch
    {
      get { return m_Pitch; }
      set { m_Pitch = value; }
    }

    /// <summary>
    /// Gets and sets the radius of inner most Spiral.
    /// </summary>
    public float InnerRadius
    {
      get { return m_InnerRadius; }
      set { m_InnerRadius = value; }
    }

    /// <summary>
    /// Gets and sets the radius of outer most Spiral.
    /// </summary>
    public float OuterRadius
    {
      get { return m_OuterRadius; }
      set { m_OuterRadius = value; }
    }

    /// <summary>
    /// Gets and sets the angle from the spacing of Spirals.
    /// </summary>
    public float Angle
    {
      get { return m_Angle; }
      set { m_Angle = value; }
    }

    /// <summary>
    /// Gets and sets the number of inner Spirals to project in the clockwise direction:
    /// 1 would project a single inner most Spiral; 
    /// 2 would draw two Spirals at the inner most radius;
    /// the third and all subsequent Spirals go around twice.
    /// 
    /// Advanced users only.
    /// </summary>
    public int InnerRotations
    {
      get { return m_InnerRotations; }
      set { m_InnerRotations = value; }
    }

    /// <summary>
    /// Gets and sets the number of outer Spirals to project in the clockwise direction:
    /// 1 would project a single outer most Spiral; 
    /// 2 would draw two Spirals at the outer most radius;
    /// the second to last and more Spirals go around twice.
    /// 
    /// Advanced users only.
    /// </summary>
    public int OuterRotations
    {
      get { return m_OuterRotations; }
      set { m_OuterRotations = value; }
    }

    /// <summary>
    /// Gets and sets the Spiral direction down to lowest level.
    /// False to draw counter-clockwise.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This parameter is critical,
    /// for topstitching and satin this should always be false to project vectors clockwise down toward origin 
    /// of profile;
    /// for ZCam this should be true to draw vectors counter-clockwise up from 
    /// origin of profile when using the spiral as a vector.
    /// </para>
    /// </remarks>
    public bool Clockwise
    {
      get { return m_Clockwise; }
      set { m_Clockwise = value; }
    }

    /// <summary>
    /// Gets and sets the Spiral direction going inwards or outwards.
    /// False to go inwards.
    /// </summary>
    public bool Outwards
    {
      get { return m_Outwards; }
      set { m_Outwards = value; }
    }

    /// <summary>
    /// Gets and sets whether to close the geometry start and end points.
    /// True to not close the geometry start and end points.
    /// </summary>
    public bool ReturnToStart
    {
      get { return m_ReturnToStart; }
      set { m_ReturnToStart = value; }
    }

    public override IxtadorPointReadOnly BasePoint
    {
      get { return m_CenterPoint.AsReadOnly(); }
    }

    protected override void CopyShape(IxtadorShape sourceShape)
    {
      IxtadorSpiral s = sourceShape as IxtadorSpiral;

      m_CenterPoint.Copy(s.CenterPoint);
      m_Pitch = s.Pitch;
      m_InnerRadius = s.InnerRadius;
      m_OuterRadius = s.OuterRadius;
      m_InnerRotations = s.InnerRotations;
      m_OuterRotations = s.OuterRotations;
      m_Clockwise = s.Clockwise;
      m_Outwards = s.Outwards;
      m_ReturnToStart = s.ReturnToStart;
      m_Angle = s.Angle;
    }

    /// <summary>
    /// Gets the IxtadorShapeType for this instance.
    /// </summary>
    public override IxtadorShapeType ShapeType
    {
      get { return IxtadorShapeType.Spiral; }
    }

    /// <summary>
    /// Builds a point polyline from the inner radius to the outer radius. The parameter oct is the
    /// radius divided by the pitch, so each whole turn of oct adds one pitch of radius. A pitch of
    /// zero gives infinite bounds.
    /// </summary>
    public IxtadorPoint[] GetSpiralPoints(float minimumSegmentSize)
    {
      List<IxtadorPoint> gp = new List<IxtadorPoint>();

      // These are the start and end values of oct. For example, inner 0 and outer 1 with pitch 0.1
      // give 0 and 10, which is ten turns.
      float itsramp = m_InnerRadius / m_Pitch;
      float otsramp = m_OuterRadius / m_Pitch;

      if (m_Clockwise == false)
      {
        float dsymx,dsymy, dsysang;
        dsymx = m_OuterRadius * (float)Math.Cos(m_Angle);
        dsymy = m_OuterRadius * (float)Math.Sin(m_Angle);
        // The phase is chosen so the final point, at oct = otsramp, lands at angle m_Angle on the
        // outer radius. The subtracted 2π·otsramp cancels the turning added at that end.
        dsysang = (float)(Math.Atan2(dsymy / m_Pitch / otsramp,dsymx / m_Pitch / otsramp) -
                      2.0 * (double)Math.PI * (double)otsramp);

        float loct = 0.0f;
        float oct = itsramp;
        while (true)
        {
          double xval = m_Pitch * oct*Math.Cos(2.0*Math.PI*(double)oct + dsysang);
          double yval = m_Pitch * oct*Math.Sin(2.0*Math.PI*(double)oct + dsysang);

          gp.Add(new IxtadorPoint((float)xval+m_CenterPoint.X, (float)yval + m_CenterPoint.Y, m_CenterPoint.Z));
          
          loct = oct;
          // Exact float equality is reached because the step below is clamped to otsramp. Without
          // that clamp, the loop would never end.
          if (oct == otsramp)
            break;
          else
          {
            // Steps so that the area swept between successive turns grows by roughly
            // minimumSegmentSize: oct² rises by size/(π·pitch). Larger oct therefore gives smaller
            // steps in oct.
            oct = (float)Math.Sqrt((double)minimumSegmentSize / Math.PI / (double)m_Pitch + loct * loct);

            // Caps each step at 0.3 of a turn, which is 108 degrees, so points stay dense near the
            // centre where the area rule allows big jumps.
            if (oct - loct > 0.3f)
              oct = loct + 0.3f;

            if (oct > otsramp)
              oct = otsramp;
          }
        }
      }
      else
      {
        float dsymx, dsymy, dsysang;
        dsymx = m_OuterRadius * (float)Math.Cos(m_Angle);
        dsymy = m_OuterRadius * (float)Math.Sin(m_Angle);
        dsysang = (float)(Math.Atan2(dsymy / m_Pitch / otsramp, dsymx / m_Pitch / otsramp) -
                      2.0 * (double)Math.PI * (double)otsramp);

        float loct = 0.0f;
        float oct = itsramp;
        while (true)
        {
          double xval = m_Pitch * oct * Math.Cos(2.0 * Math.PI * (double)oct + dsysang);
          // Negating y mirrors the counter-clockwise path about the x axis to reverse its
          // direction. This also moves the end angle to -m_Angle.
          double yval = -m_Pitch * oct * Math.Sin(2.0 * Math.PI * (double)oct + dsysang);

          gp.Add(new IxtadorPoint((float)xval + m_CenterPoint.X, (float)yval + m_CenterPoint.Y, m_CenterPoint.Z));

          loct = oct;
          if (oct == otsramp)
            break;
          else
          {
            oct = (float)Math.Sqrt((double)minimumSegmentSize / Math.PI / (double)m_Pitch + loct * loct);

            if (oct - loct > 0.3f)
              oct = loct + 0.3f;

            if (oct > otsramp)
              oct = otsramp;
          }
        }
      }

      //these method are slow for large object counts
      IxtadorPoint[] rgp = new IxtadorPoint[gp.Count];
      gp.CopyTo(rgp);
      return rgp;
    }

    /// <summary>
    /// InnerRotations, OuterRotations, Outwards and ReturnToStart are stored here but are not used
    /// by GetSpiralPoints.
    /// </summary>
    public override void Serialize(BinaryWriter writer, float serializeVersion)
    {
      base.Serialize(writer, serializeVersion);

      this.m_CenterPoint.Serialize(writer);

      writer.Write(this.m_Pitch);
      writer.Write(this.m_InnerRadius);
      writer.Write(this.m_OuterRadius);
      writer.Write(this.m_InnerRotations);
      writer.Write(this.m_OuterRotations);
      writer.Write(this.m_Clockwise);
      writer.Write(this.m_Outwards);
      writer.Write(this.m_ReturnToStart);
      writer.Write(this.m_Angle);
    }

    public override void Deserialize(BinaryReader reader, float deserializeVersion)
    {
      base.Deserialize(reader, deserializeVersion);
      // Reads into the existing centre point. The field order must match Serialize exactly.
      this.m_CenterPoint.Deserialize(reader);

      this.m_Pitch = reader.ReadSingle();
      this.m_InnerRadius = reader.ReadSingle();
      this.m_OuterRadius = reader.ReadSingle();

      this.m_InnerRotations = reader.ReadInt32();
      this.m_OuterRotations = reader.ReadInt32();

      this.m_Clockwise = reader.ReadBoolean();
      this.m_Outwards = reader.ReadBoolean();
      this.m_ReturnToStart = reader.ReadBoolean();
      this.m_Angle = reader.ReadSingle();
    }
    #endregion
  }
}
