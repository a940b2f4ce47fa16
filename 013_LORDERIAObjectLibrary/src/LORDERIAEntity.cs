/*
 * Defines the abstract base for drawable, editable and serializable drawing entities that concrete
 * shapes derive from. Each new instance takes a sequential ID from a global counter, and the ID is
 * written to and read back from the serialization stream along with the common attributes. Drawing
 * runs through Draw, which picks Draw_Temp and/or Draw_Final from two flags: the plot-finished
 * flag and the temp-graph flag. The Edit_* hooks raise the temp-graph flag and Edit_End lowers it,
 * so the temporary drawing shows only between them. The protected Edit_DoExtent_*, Edit_DoRotate_*
 * and Edit_DoPan_* helpers hold the scale, rotate and pan arithmetic for derived classes.
 */
namespace LORDERIA.ObjectLibrary
{
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.Serialization;
	using System.Text;

	/// <summary>
	/// Serialization uses the ISerializable path. A derived class that adds fields must override
	/// GetObjectData and call the base version. Its own (SerializationInfo, StreamingContext)
	/// constructor must call the base one so the keys below are read back.
	/// </summary>
	[Serializable()]
    public abstract class LORDERIAEntity : ICloneable,ISerializable
    {
        // Data Members
        const int m_nTotalDelay = 320;
        private Color crColor;
        private int colorNo;
        private double elevationVal;
        private bool enableFlag;
        protected EN_EntityType entityType;
        private bool extrudeChangedFlag;
        private double extrusionXVal;
        private double extrusionYVal;
        private double extrusionZVal;
        /// <summary>
        /// Marking and visibility default to on. Both are serialized, so a loaded entity keeps
        /// whatever value was saved.
        /// </summary>
        private bool m_bEnableMarking = true;
        private bool m_bVisible = true;
        private bool m_isIPGMode = false;
        /// <summary>
        /// Packs two small codes into one int. The lowest four bits hold the end-cap code, bits 4
        /// to 7 hold the join code, and the setters also clear every bit above 15.
        /// </summary>
        private int lineThicknessFlag;
        private string lineTypeName;
        private string lyrName;
        private double thicknessVal;
        protected double shapeAngle = 0;
        protected LORDERIAPointEx LocPoint = new LORDERIAPointEx();
        protected bool m_bProximityPoints = false;
        private bool m_bFocused = false;
        private bool m_bDrawTempGraph = false;
        private bool m_bDrawFinalGraph = false;

		/// <summary>
		/// Chooses between the temporary-only branch and the final-drawing branch in Draw. It is
		/// public and serialized under the "PlotFinished" key.
		/// </summary>
		public bool m_bPlotFinished = false;
        protected LORDERIAPointEx m_ptMouseDownVal;
        protected LORDERIAPointEx m_ptMouseCurVal;
		/// <summary>
		/// Zero until the constructor assigns the next counter value or deserialization restores
		/// the saved one.
		/// </summary>
		private UInt32       m_uID = 0;

		//These values are temporary and don't need to be serialized
		PointVal_t	m_ptRotateCenter = new PointVal_t();
		double		m_fRotateAngle_deg = 0;

		/// <summary>
		/// Not written by GetObjectData, so a deserialized entity keeps the default struct built by
		/// this initializer.
		/// </summary>
		GlobalManager.DefaultMarkParemeterStruct m_markParameters = new GlobalManager.DefaultMarkParemeterStruct();
        //============================ End of variables
        [Browsable(false)]
        [DefaultValue(false)]
        public GlobalManager.DefaultMarkParemeterStruct MarkParameters
        {
            get {return m_markParameters; }
            set { m_markParameters = value; }
        }
		//============================ End of Properties

		//============================ Constructors
		public LORDERIAEntity()
		{
			// The default extrusion is the unit Z axis (0,0,1). The fields are written directly
			// rather than through the properties, so extrudeChangedFlag stays false for a fresh
			// entity.
			extrusionXVal = 0.0;
			extrusionYVal = 0.0;
			extrusionZVal = 1.0;
			enableFlag = true;
            // The counter is incremented before it is read. If it starts at 0, the first entity
            // gets ID 1 and each later one gets the next value. The deserialization constructor
            // does not advance this counter.
            GlobalManager.HM_GlobalData.m_uObjectIDCounter++;
			m_uID = GlobalManager.HM_GlobalData.m_uObjectIDCounter;
		}
		public UInt32 GetID()
		{
			return m_uID;
		}

		// This method is required by the serialization interface.  It basically
		// reads in the members in the order that they are serialized under DB.
		protected LORDERIAEntity(SerializationInfo info,StreamingContext context)
		{
			// SerializationInfo looks values up by key name, so each key here must match the key
			// used in GetObjectData exactly. A missing key throws SerializationException.
			// ColorRGB, LocPoint and the mark parameters are not read, so they keep their field
			// defaults.
			colorNo = info.GetInt32("etlentityColor");
			elevationVal = info.GetDouble("etlentityElevation");
			enableFlag = info.GetBoolean("etlentityEnable");
			extrudeChangedFlag = info.GetBoolean("etlentityExtrude");
			extrusionXVal = info.GetDouble("etlentityExtrusionX");
			extrusionYVal = info.GetDouble("etlentityExtrusionY");
			extrusionZVal = info.GetDouble("etlentityExtrusionZ");
			lineTypeName = info.GetString("etlentityLineType");
			lyrName = info.GetString("etlentityLayerName");
			thicknessVal =  info.GetDouble("etlentityThick");
			entityType = (EN_EntityType)info.GetValue("etlentityType",typeof(EN_EntityType));
			shapeAngle = info.GetDouble("etlentityAngle");
			// The "Enable" key is written from the same Enable property that wraps enableFlag.
			// Reading it after "etlentityEnable" leaves enableFlag holding the "Enable" value.
			Enable = info.GetBoolean("Enable");
			m_bEnableMarking = info.GetBoolean("EnableMarking");
			m_bVisible = info.GetBoolean("Visible");
			m_bPlotFinished = info.GetBoolean("PlotFinished");
			m_bDrawTempGraph = info.GetBoolean("DrawTempGraph");
			m_bDrawFinalGraph = info.GetBoolean("DrawFinalGraph");
			// Restores the saved ID as it was written, rather than drawing a new one from the
			// global counter.
			m_uID = info.GetUInt32("ID");

			// The packed cap/join flags are not serialized. A loaded entity starts with both codes
			// cleared.
			lineThicknessFlag = 0;

		}

		// Override this method if any additional members are serialized.
        public virtual void GetObjectData( SerializationInfo info,StreamingContext context)
		{
			// These keys are read back by the protected deserialization constructor. Renaming any
			// key here means renaming it there as well.
			info.AddValue("etlentityColor", colorNo);
			info.AddValue("etlentityElevation", elevationVal);
			info.AddValue("etlentityEnable", enableFlag);
			info.AddValue("etlentityExtrude", extrudeChangedFlag);
			info.AddValue("etlentityExtrusionX", extrusionXVal);
			info.AddValue("etlentityExtrusionY", extrusionYVal);
			info.AddValue("etlentityExtrusionZ", extrusionZVal);
			info.AddValue("etlentityLineType", lineTypeName);
			info.AddValue("etlentityAngle",shapeAngle);
			info.AddValue("etlentityLayerName", lyrName);
			info.AddValue("etlentityThick", thicknessVal);
			info.AddValue("etlentityType", entityType);
			info.AddValue("Enable",Enable);
			info.AddValue("EnableMarking", m_bEnableMarking);
			info.AddValue("Visible", m_bVisible);
			info.AddValue("PlotFinished",m_bPlotFinished);
			info.AddValue("DrawTempGraph",m_bDrawTempGraph);
			info.AddValue("DrawFinalGraph",m_bDrawFinalGraph);
			info.AddValue("ID", m_uID);
		}
        public virtual ArrayList ADDProximityPoint(ArrayList proximityList)
        {
            // The base adds nothing and hands back the same list it received, so callers can chain
            // this across entities.
            return proximityList;
        }
        public virtual System.Object Clone()
		{
			// The base returns null. A derived class that supports copying overrides Clone and can
			// use CopyEntityFields to carry over the shared attributes.
			return null;
		}
        public virtual void GenScript(ref StringBuilder strScript) { }
		public virtual void Interpolation(Graphics g,double fFeedSpeed,double bSimSleep) 
		{
        }
        public virtual int UDMGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            return 0; 
        }
        public virtual int UDMGroupGenBin(ref HM_DAL_UdmGenerator theUDM)
        {
            return 0; 
        }
		// Copy or clone the data members from the object into the entity.
		protected void CopyEntityFields(LORDERIAEntity entity)
		{
			// Copies only the layer, the colour number, the line type and the thickness. The ID,
			// the entity type, the extrusion and the drawing flags of the target are left as they
			// were.
			entity.LayerName = this.LayerName;
			entity.Color = this.Color;
			entity.LineType = this.LineType;
			entity.Thickness = this.Thickness;
		}
		public virtual void Draw(Graphics g)
		{
            // While the plot is unfinished, only the temporary drawing is produced. Once it is
            // finished, the temporary drawing is added on top of the final one only while an edit
            // has bDrawTempGraph raised.
            if (!m_bPlotFinished)
            {
                Draw_Temp(g);
            }
            else if (m_bPlotFinished)
            {
                if (bDrawTempGraph == true)
                {
                    Draw_Temp(g);
                    Draw_Final(g);
                }
                else
                {
                    Draw_Final(g);
                }
            }
		}

        public virtual bool OnLButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            return false;
        }

        public virtual bool OnLButtonUp(int nMouseClickCounter, PointVal_t ptVal)
        {
          return false;
        }

        public virtual bool OnRButtonDown(int nMouseClickCounter, PointVal_t ptVal)
        {
            return false;
        }
        public virtual bool OnMouseMove(int nMouseClickCounter, PointVal_t ptVal)
        {
            return false;
        }
        public virtual double GetShapeAngle()
        {
            return shapeAngle;
        }
        public virtual double SetShapeAngle()
        {
            return shapeAngle;
        }
        public virtual LORDERIAPointEx GetLocationPoint()
        {
            return LocPoint;
        }
        public virtual LORDERIAPointEx SetLocationPoint()
        {
            return LocPoint;
        }
        //如果该图素被选中，则绘制+指定+的特征点，否则仅绘制一般特征点
        [Browsable(false)]
        public bool bProximityPoints
        {
            get { return m_bProximityPoints; }
            set {m_bProximityPoints = value;   }
        }
        //绘制特征点
        public virtual void DrawProximityPoints(Graphics g)
        {
            return;
        }
        //if this enitity is selected, then draw the proximity points with plusses 
        //otherwise just draw unselected.
        public void SetFocused(bool bFocused)
        {
            m_bFocused = bFocused;
        }
        public void DrawProximityPoints(Graphics g, ref ArrayList lstProximityPoints_PointF)
        {
            PointF pt;
            // Focused entities get filled 4x4 squares and unfocused ones get outlined squares.
            // Each square is centred on its point by offsetting 2 units; for example, a point at
            // (10,20) gives a square from (8,18) to (12,22).
            if (m_bFocused)
            {
                foreach (Object obj in lstProximityPoints_PointF)
                {
                    // Every item in the list must be a boxed PointF. Any other type throws
                    // InvalidCastException at this cast.
                    pt = (PointF)obj;
                    g.FillRectangle(Brushes.Black, pt.X - 2, pt.Y - 2, 4, 4);
                }
            }
            else
            {
                foreach (Object obj in lstProximityPoints_PointF)
                {
                    pt = (PointF)obj;
                    g.DrawRectangle(Pens.Black, pt.X - 2, pt.Y - 2, 4, 4);
                }
            }
        }
        public virtual void Draw_Final(Graphics g)
        {
            return;
        }
        public virtual void Draw_Temp(Graphics g)
        {
            return;
        }

        [Browsable(false)]
        public double ShapeAngle
        {
            get { return shapeAngle; }
            set { shapeAngle=value ; }
        }
        [Browsable(false)]
        public bool bDrawTempGraph
        {
            get { return m_bDrawTempGraph; }
            set { m_bDrawTempGraph = value; }
        }
        
        [Browsable(false)]
        protected bool bDrawFinalGraph 
        {
            get { return m_bDrawFinalGraph; }
            set { m_bDrawFinalGraph = value; }
        }
        public virtual void Extrude()
		{
		}
		public virtual bool FindExtents(LORDERIAPointEx entityLowerLeftPt,
			LORDERIAPointEx entityUpperRightPt)
		{
			return false;
		}
        public virtual bool FindExtents3D(LORDERIAPointEx entityLowerLeftPt,
            LORDERIAPointEx entityUpperRightPt)
        {
            return false;
        }
        public EN_LineEndType GetLineCapType()
		{
			// Keeps all bits of the packed flag except bits 4 to 7 and casts the result to the
			// end-cap enum.
			return (EN_LineEndType) (lineThicknessFlag & 0xff0f);
		}
		public EN_LineBendType GetLineJoinType()
		{
			// Keeps all bits of the packed flag except the lowest four and casts the result to the
			// join enum.
			return (EN_LineBendType) (lineThicknessFlag & 0xfff0);
		}
		public bool IsBlcok()
		{
			return entityType == EN_EntityType.BLOCK;
		}
		public bool IsInsert()
		{
			return entityType == EN_EntityType.INSERT;
		}
	    //编辑Start
        public virtual int Edit_Start()
		{
            // Each Edit_* hook in the base only raises the temporary-drawing flag and returns 0.
            // Draw keeps showing the temporary graphic until Edit_End clears the flag.
            bDrawTempGraph = true;
            return 0;
		}
		public virtual int Edit_DoExtent(ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
		{
            bDrawTempGraph = true;
            return 0;
		}
		public virtual int Edit_DoPan(double fDeltaX, double fDeltaY)
		{
            bDrawTempGraph = true;
            return 0;
		}
        public virtual int Edit_DoRotate(PointVal_t ptReference, double fAngle)
        {
            bDrawTempGraph = true;
            return 0;
        }
        public virtual int Edit_DoFlip(PointVal_t ptReference, double fAngle)
        {
            bDrawTempGraph = true;
            return 0;
        }


        protected int Edit_DoExtent_Vertex(ref LORDERIAVertex newPoint, LORDERIAVertex oldPoint, ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            // Scales each axis independently about the reference point. For example, with
            // reference (10,0), old point (20,5), fScaleX 2 and fScaleY 3, the result is x = 10 +
            // 10*2 = 30 and y = 0 + 5*3 = 15.
            newPoint.Vertex.X = ptRefrence.x + (oldPoint.Vertex.X - ptRefrence.x) * fScaleX;
            newPoint.Vertex.Y = ptRefrence.y + (oldPoint.Vertex.Y - ptRefrence.y) * fScaleY;
            return 0;
        }
        protected int Edit_DoExtent_PointEx(ref LORDERIAPointEx newPoint, LORDERIAPointEx oldPoint, ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            newPoint.X = ptRefrence.x + (oldPoint.X - ptRefrence.x) * fScaleX;
            newPoint.Y = ptRefrence.y + (oldPoint.Y - ptRefrence.y) * fScaleY;
            return 0;
        }
        protected int Edit_DoExtent_Double(ref double fDataOut,double fDataIn, ref PointVal_t ptRefrence, double fScaleX, double fScaleY)
        {
            // Scales a single length by the geometric mean of the two axis factors. For example, a
            // length of 1.5 with scales 2 and 8 becomes 1.5 * sqrt(16) = 6. The reference point is
            // not used.
            fDataOut = fDataIn * Math.Sqrt(fScaleX * fScaleY);
            return 0;
        }
        protected int Edit_DoExtent_Double(ref double fDataOut,double fDataIn,double fDeltaX,double fDeltaY)
        {
            // Adds the length of the pan vector to the value. For example, with deltas 3 and 4,
            // the value grows by 5.
            fDataOut = fDataIn +  Math.Sqrt(Math.Abs(fDeltaX * fDeltaX) + Math.Abs(fDeltaY * fDeltaY));
            return 0;
        }

        protected int Edit_DoRotate_Vertex(ref LORDERIAVertex newPoint, LORDERIAVertex thePoint, LORDERIAVertex ptRefrence, double fAngle)
        {
            // The angle arrives in degrees and is converted to radians. The formula is the
            // standard rotation about the reference point, written out in expanded form.
            double fAngle_rad = fAngle * Math.PI / 180;
            double x = thePoint.Vertex.X;
            double y = thePoint.Vertex.Y;

            // Worked case: rotating (2,1) by 90 degrees about (1,1) gives cos 0 and sin 1. Then x
            // = 0 - 1 + 1 + 1 = 1 and y = 0 + 2 + 1 - 1 = 2, so the point turns counter-clockwise
            // in a Y-up system.
            newPoint.Vertex.X = x * Math.Cos(fAngle_rad) - y * Math.Sin(fAngle_rad)
                              + ptRefrence.Vertex.X * (1 - Math.Cos(fAngle_rad)) + ptRefrence.Vertex.Y * Math.Sin(fAngle_rad);
            newPoint.Vertex.Y = y * Math.Cos(fAngle_rad) + x * Math.Sin(fAngle_rad) + ptRefrence.Vertex.Y * (1 - Math.Cos(fAngle_rad))
                               - ptRefrence.Vertex.X * Math.Sin(fAngle_rad);
            return 0;
        }
        protected int Edit_DoRotate_Vertex(ref LORDERIAVertex newPoint, LORDERIAVertex thePoint, PointVal_t ptRefrence, double fAngle)
        {
            double fAngle_rad = fAngle * Math.PI / 180;
            double x = thePoint.Vertex.X;
            double y = thePoint.Vertex.Y;

            // This is the same expanded rotation formula, with the reference taken from the fields
            // of a PointVal_t instead of a vertex.
            newPoint.Vertex.X = x * Math.Cos(fAngle_rad) - y * Math.Sin(fAngle_rad)
                              + ptRefrence.x * (1 - Math.Cos(fAngle_rad)) + ptRefrence.y * Math.Sin(fAngle_rad);
            newPoint.Vertex.Y = y * Math.Cos(fAngle_rad) + x * Math.Sin(fAngle_rad) + ptRefrence.y * (1 - Math.Cos(fAngle_rad))
                               - ptRefrence.x * Math.Sin(fAngle_rad);
            return 0;
        }

        protected int Edit_DoPan_Vertex(ref LORDERIAVertex newPoint, LORDERIAVertex ptRefrence, double fDeltaX, double fDeltaY)
        {
            // The result is the reference point shifted by the deltas. newPoint may be a separate
            // vertex, so the source vertex is left unchanged.
            newPoint.Vertex.X = ptRefrence.Vertex.X + fDeltaX;
            newPoint.Vertex.Y = ptRefrence.Vertex.Y + fDeltaY;

            return 0;
        }
        protected int Edit_DoPan_PointEx(ref LORDERIAPointEx newPoint, LORDERIAPointEx ptRefrence, double fDeltaX, double fDeltaY)
        {
            newPoint.X = ptRefrence.X + fDeltaX;
            newPoint.Y = ptRefrence.Y + fDeltaY;

            return 0;
        }


        public virtual int Edit_DoFlip_Y()
        {
            return 0;
        }
        public virtual int Edit_DoFlip_X()
        {
            return 0;
        }

        public virtual bool IsCursorOnEntity(PointVal_t ptCursor)
        {
            return false;
        }

		public virtual int Edit_DoProximityPoint(int nProximityPoint, PointVal_t ptReference, double fDeltaX, double fDeltaY)
		{
            bDrawTempGraph = true;
            return 0;
		}
		
		public virtual int Edit_End()
		{
                // Ends an edit by lowering the temporary-drawing flag, so later Draw calls show
                // only the final graphic once the plot is finished.
                bDrawTempGraph = false;
                return 0;
		}

        public bool FindBounds(
            ref double fLeftBound,
            ref double fRightBound,
            ref double fTopBound,
            ref double fBottomBound)
        {
            LORDERIAPointEx lowerLeftPt = new LORDERIAPointEx();
            LORDERIAPointEx upperRightPt = new LORDERIAPointEx();
            // The bounds come from FindExtents, which returns false in the base class. When it
            // returns false, the four ref outputs are left exactly as the caller passed them in.
            if (FindExtents(lowerLeftPt, upperRightPt))
            {
                fLeftBound = lowerLeftPt.X;
                fRightBound = upperRightPt.X;
                // The top is taken from the upper-right Y and the bottom from the lower-left Y.
                // The bounds therefore assume a Y axis that grows upward.
                fTopBound = upperRightPt.Y;
                fBottomBound = lowerLeftPt.Y;
                return true;
            }
            return false;
        }
        public virtual int Edit_DoRotate_Start(PointVal_t ptRotateCenter, double fRoatateAngle_deg)
        {
            // Stores the centre and angle for derived classes to use during the rotate edit.
            // Because these fields are not serialized, they exist only for the current session.
            m_ptRotateCenter = ptRotateCenter;
            m_fRotateAngle_deg = fRoatateAngle_deg;
            return 0;
        }
        public virtual int Edit_DoRotate_End()
        {
            return 0;
        }
        public virtual int OnEvent_PropertyChanged()
        {
            return 0;
        }
        
		public virtual void SetNewAngle(double angle)
		{
		}
		public virtual void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
		{
		}
		public virtual void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
		{
		}
        public void MoveToOrigin()
        {
        }
		public void SetLineCapType(EN_LineEndType endCapType)
		{
			// ANDing with 0xfff0 clears the old cap code in the lowest four bits, along with every
			// bit above 15. The cast enum value is then ORed in. Values wider than four bits would
			// spill into the join bits.
			lineThicknessFlag &= 0xfff0;
			lineThicknessFlag |= (int) endCapType;
		}
		public void SetLineJoinType(EN_LineBendType joinType)
		{
			// ANDing with 0xff0f clears bits 4 to 7, and every bit above 15, before the join code
			// is ORed in. The join enum values are expected to sit in that bit range.
			lineThicknessFlag &= 0xff0f;
			lineThicknessFlag |= (int) joinType;
		}

        [Browsable(false)]
        public Color ColorRGB
		{
			get {return crColor;}
			set {crColor = value;}
		}
        [Browsable(false)]
        public int Color
		{
			get {return colorNo;}
			set {colorNo = value;}
		}
        [Browsable(false)]
        public double Elevation
		{
			get {return elevationVal;}
			set {elevationVal = value;}
		}
        [Browsable(false)]
        public bool Enable
		{
			get {return enableFlag;}
			set {enableFlag = value;}
		}
        [Browsable(false)]
        public EN_EntityType EntityType
		{
			get {return entityType;}
			set {entityType = value;}
		}
        [Browsable(false)]
        public bool ExtrudeChanged
		{
			get {return extrudeChangedFlag;}
			set {extrudeChangedFlag = value;}
		}
         [Browsable(false)]
        public double ExtrusionX
		{
			get {return extrusionXVal;}
			set
			{
				// Each extrusion setter marks the extrusion as changed, even when the value
				// written equals the old one.
				extrudeChangedFlag = true;
				extrusionXVal = value;
			}
		}
        [Browsable(false)]
        public double ExtrusionY
		{
			get {return extrusionYVal;}
			set
			{
				extrudeChangedFlag = true;
				extrusionYVal = value;
			}
		}
        [Browsable(false)]
        public double ExtrusionZ
		{
			get {return extrusionZVal;}
			set
			{
				extrudeChangedFlag = true;
				extrusionZVal = value;
			}
		}
        [Browsable(false)]
        public string LayerName
		{
            get { return lyrName; }
            set { lyrName = value; }
		}
        [Browsable(false)]
        public string LineType
		{
			get {return lineTypeName;}
			set {lineTypeName = value;}
		}
        [Browsable(false)]
        public double Thickness
		{
			get {return thicknessVal;}
			set {thicknessVal = value;}
		}
        [Browsable(false)]
        public virtual bool PlotFinished
        {
            get { return m_bPlotFinished; }
            set { m_bPlotFinished = value; }
        }
        [Browsable(false)]
        public bool EnableMarking
        {
            get { return m_bEnableMarking; }
            set { m_bEnableMarking = value; }
        }
        [Browsable(false)]
        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; }
        }

        public virtual double GetLeft()
        {
            return 0;
        }
        public virtual double GetRight()
        {
            return 0;
        }
        public virtual double GetHCenter()
        {
            // Returns the midpoint between the left and right edges. For example, left 2 and right
            // 10 give 2 + 8/2 = 6. With the base edge methods every value is 0.
            return GetLeft() + (GetRight() - GetLeft()) / 2;
        }
        public virtual double GetTop()
        {
            return 0;
        }
        public virtual double GetBottom()
        {
            return 0;
        }
        public virtual double GetVMiddle()
        {
            // Returns the midpoint between the bottom and top edges. For example, bottom 4 and top
            // 10 give 4 + 6/2 = 7.
            return GetBottom() + (GetTop() - GetBottom()) / 2;
        }
        public virtual System.Drawing.RectangleF BoundingRectangle()
        {
            // Builds the rectangle with its Y at GetBottom and height top minus bottom, in Y-up
            // terms. With the base methods the result is an empty rectangle at the origin.
            return new System.Drawing.RectangleF((float)GetLeft(), (float)GetBottom(),
                (float)(GetRight() - GetLeft()), (float)(GetTop() - GetBottom()));
        }
	}
}
