/*
 * Abstract arc shape defined by a center, a radius, a start angle and a signed sweep in degrees.
 * The inherited X/Y serve as the arc's start point. The end angle and end point are not stored;
 * they are recomputed from these values on each read. Shift, RotatePoints and the unit conversions
 * move the center together with the start point. The XML pair writes and reads the base object's
 * element first, then one named child element for each arc value.
 */
using System;
using System.Drawing;
using Excel.Xml;
using System.Xml;
using System.ComponentModel;
using System.Collections;
namespace TORMENEX
{
	/// <summary>
	/// Summary description for CArc.
	/// </summary>

    [Serializable]
	public abstract class CArc : CObject
	{
        /// <summary>
        /// Each value is its own CmpDouble instance. The getters hand out these instances, so
        /// editing their Value changes the arc, while the setters replace the instance outright.
        /// </summary>
        CmpDouble	m_centerX;
        CmpDouble	m_centerY;
        CmpDouble	m_radius;
        /// <summary>
        /// Angles are in degrees, since EndX/EndY convert them with PI/180. The sweep is signed,
        /// and its sign decides CounterClockWise.
        /// </summary>
        CmpDouble	m_angleStart;
        CmpDouble	m_angleSweep;
        /// <summary>
        /// This list is only stored and returned through HatchedLogo; nothing in this class fills
        /// it.
        /// </summary>
        private ArrayList m_HatchedLogo = null;

        public CArc() 
		{
            m_eObjType = EObjectType.CArc;
            m_centerX = new CmpDouble(0);
            m_centerY = new CmpDouble(0);
            m_radius = new CmpDouble(0); 
            m_angleStart    = new CmpDouble(0);  
            m_angleSweep    = new CmpDouble(0);
            
            Name = "Arc";
            // Makes the center the object's origin through the flag inherited from CObject.
            m_bIsCenterOrigin = true;
		}

        public override int ImageIndex { get { return 20; } }
        public ArrayList HatchedLogo
        {
            get { return m_HatchedLogo; }
            set { m_HatchedLogo = value; }
        }


        /// <summary>
        /// True for any positive sweep; a zero sweep reports false.
        /// </summary>
        [ReadOnly(true)]
        public bool CounterClockWise        { get { return m_angleSweep.Value > 0; } }

        /// <summary>
        /// StartX/StartY are aliases of the inherited X and Y. The new modifier hides base members
        /// of the same name, so the arc's start point is the object's own position.
        /// </summary>
        public new CmpDouble StartX
        {
            get { return X; }
            set { X = value; }
        }
        public new CmpDouble StartY
        {
            get { return Y; }
            set { Y = value; }
        }
       
        /// <summary>
        /// Computed fresh from center, radius and AngleEnd on every read. Y is subtracted, so
        /// positive angles turn upward when y grows downward. E.g. center (10,10), radius 5, start
        /// 0, sweep 90 gives EndX = 10 + 5·cos 90° ≈ 10 and EndY = 10 − 5·sin 90° = 5.
        /// </summary>
        [ReadOnly(true)]
        public CmpDouble  EndX                { 
            get { return new CmpDouble  (m_centerX.Value + m_radius.Value * Math.Cos(AngleEnd.Value * Math.PI / 180));  }
        }
        [ReadOnly(true)]
        public CmpDouble EndY                               
        { 
            get { return new CmpDouble         (m_centerY.Value - m_radius.Value * Math.Sin(AngleEnd.Value * Math.PI / 180)); }
        }


        public CmpDouble CenterX
        {
            get { return m_centerX; }
            set { m_centerX = value; }
        }
        public CmpDouble  CenterY
        {
            get { return m_centerY; }
            set { m_centerY = value; }
        }

        public CmpDouble AngleStart
        {
            get { return m_angleStart; }
            set { m_angleStart = value; }
        }
        public CmpDouble AngleSweep
        {
            get { return m_angleSweep; }
            set { m_angleSweep = value; }
        }
        /// <summary>
        /// Start plus sweep with no wrap-around: start 300 with sweep 90 gives 390.
        /// </summary>
        [ReadOnly(true)]
        public CmpDouble AngleEnd             { get { return new CmpDouble         (m_angleStart.Value + m_angleSweep.Value); } }

        public CmpDouble Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        public override void Shift(SizeF offset)
		{
			base.Shift (offset);
            m_centerX.Value += offset.Width;
            m_centerY.Value += offset.Height;
            EndX.Value += offset.Width;
            EndY.Value += offset.Height;
		}

		/// <summary>
		/// Transforms only the start point and the center with a matrix. The radius is untouched,
		/// and the angles are adjusted by arithmetic rather than through the matrix.
		/// </summary>
		public void	RotatePoints( PointF ptOrigin, double angle, EMirror mirror )
		{
            // Compute new start and center points
            PointF  ptCenter = new PointF((float)m_centerX.Value, (float)m_centerY.Value);
            PointF  ptStart  = new PointF((float)X.Value, (float)Y.Value);
            System.Drawing.Drawing2D.Matrix	mx = new System.Drawing.Drawing2D.Matrix();
			PointF[]	ptaTrans = new PointF[]{ptStart, ptCenter};
			// The angle is negated for the matrix so that the points turn the same way as the
			// start angle, which grows by +angle below and is measured upward in the y-down
			// geometry of EndX/EndY.
			mx.RotateAt((float)-angle, ptOrigin);
			if (mirror != EMirror.None)
			{
                // Translate, scale and translate back mirror about ptOrigin rather than about the
                // coordinate origin.
                mx.Translate(ptOrigin.X, ptOrigin.Y);
				mx.Scale(mirror == EMirror.X?-1:1, mirror == EMirror.Y?-1:1); 
				mx.Translate(-ptOrigin.X, -ptOrigin.Y);

                // Mirroring across X sends a direction θ to 180−θ, and mirroring across Y sends it
                // to −θ. The sweep is negated because a reflection reverses the arc's direction,
                // e.g. start 30 and sweep 60 mirrored across X become start 150 and sweep −60.
                if (mirror == EMirror.X)
                    m_angleStart.Value = 180 - m_angleStart.Value;
                else
                    m_angleStart.Value = -m_angleStart.Value;
                m_angleSweep.Value = - m_angleSweep.Value;
			}
            // The rotation is added after any mirror change, so the example above rotated by 90
            // ends with start 240.
            m_angleStart.Value += angle;
            mx.TransformPoints(ptaTrans);
			X.Value = ptaTrans[0].X;
			Y.Value = ptaTrans[0].Y;
			m_centerX.Value = ptaTrans[1].X;
			m_centerY.Value = ptaTrans[1].Y;
		}
	    /// <summary>
	    /// Converts lengths only; the angles have no unit and stay as they are.
	    /// </summary>
	    public override void ToInch()
        {
		    base.ToInch();
            m_radius.ToInch();
            m_centerX.ToInch();
            m_centerY.ToInch();
        }
	    public override void ToMM()
        {
		    base.ToMM();
            m_radius.ToMM();
            m_centerX.ToMM();
            m_centerY.ToMM();
        }

        #region Xml Support

        /// <summary>
        /// The base element must be the first child, because SetXmlElement reads it through
        /// FirstChild. The other values are found by tag name, so their order does not matter.
        /// </summary>
        public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
        {
            XmlElementPlus		node = xmlDocument.CreateElement("Arc", Version);
            node.AppendChild(base.GetXmlElement(xmlDocument, ""));
            node.AppendChild(CenterX.GetXmlElement(xmlDocument, "CenterX"));
            node.AppendChild(CenterY.GetXmlElement(xmlDocument, "CenterY"));
            node.AppendChild(Radius.GetXmlElement(xmlDocument, "Radius"));
            node.AppendChild(AngleStart.GetXmlElement(xmlDocument, "AngleStart"));
            node.AppendChild(AngleSweep.GetXmlElement(xmlDocument, "AngleSweep"));

            return node;
        }

        public override void SetXmlElement(XmlElementPlus xmlElement)
        {
            xmlElement.VerifyVersion(Version);
            base.SetXmlElement(xmlElement.FirstChild);
            CenterX.SetXmlElement(xmlElement.SelectSingleNode("CenterX"));
            CenterY.SetXmlElement(xmlElement.SelectSingleNode("CenterY"));
            Radius.SetXmlElement(xmlElement.SelectSingleNode("Radius"));
            AngleStart.SetXmlElement(xmlElement.SelectSingleNode("AngleStart"));
            AngleSweep.SetXmlElement(xmlElement.SelectSingleNode("AngleSweep"));

        }

        /// <summary>
        /// This version is stamped on written Arc elements and passed to VerifyVersion on read.
        /// </summary>
        private static int Version = 1;
        #endregion
    }
}
