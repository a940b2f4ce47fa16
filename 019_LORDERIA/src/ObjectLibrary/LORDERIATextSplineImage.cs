/*
 * Defines three serializable drawing entities (text, spline and raster image) derived from
 * LORDERIAEntity. Each keeps its geometry in LORDERIAPointEx objects and handles move, scale and
 * rotate by passing the call on to those points. Clone first copies the base fields with
 * CopyEntityFields and then copies the points and arrays. GetObjectData writes each field under a
 * short string key, and the protected serialization constructor reads the same keys back. It does
 * so only when LORDERIAVersion.CurrentFileVersion is at least FirstModifiedVersion. Otherwise the
 * fields keep their language defaults, because the parameterless constructor does not run during
 * deserialization.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;



namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Class for the entity information.
	/// </summary>
	[Serializable] public class LORDERIAText : LORDERIAEntity
	{
	   // data members
		private LORDERIAPointEx frstAllignPt;          // Align pt for justification other than Left
		/// <summary>
		/// Cloned and serialized like the first point, but SetNewPos, SetNewScaleFac and
		/// SetNewAngle never touch it, so transforms move only frstAllignPt.
		/// </summary>
		private LORDERIAPointEx scndAllignPt;          // 2nd allignment pt for Alligned and Fit types
		private double txtHeight;          // Text height
		private double xWidthFactor;      // width factor for text width scaling
		private double txtThickness;      // text thickenss
		/// <summary>
		/// SetNewAngle adds its argument straight onto this value, so it stays in whatever unit
		/// callers pass to SetNewAngle.
		/// </summary>
		private double rotationAngle;     // Text baseline rotation. in both radians
		private double obliqAngleVal;      // text obliqueness angle
		private int txtGenerationFlag;    // text generation flags
		// Horizontal text justification type
		private int horzTxtJustification;
		// Vertical alignment for text justification type
		private int vertTxtJustification;
		// Text string
		private string txtString;
		// Style name
		private string txtStyleName;


	   // LORDERIAText properties
		public LORDERIAPointEx FirstAllignPt
		{
			get { return frstAllignPt; }
			set { frstAllignPt=value; }
		}
		public LORDERIAPointEx SecndAllignPt
		{
			get { return scndAllignPt; }
			set { scndAllignPt=value; }
		}
		public double TextHeight
		{
			get { return txtHeight; }
			set { txtHeight=value; }
		}
		public double XWidthFac
		{
			get { return xWidthFactor; }
			set { xWidthFactor=value; }
		}
		public double RotAngle
		{
			get { return rotationAngle; }
			set { rotationAngle=value; }
		}
		public double ObliqAngle
		{
			get { return obliqAngleVal; }
			set { obliqAngleVal=value; }
		}
		public double TextThickness
		{
			get { return txtThickness; }
			set { txtThickness=value; }
		}
		public int TextGenerationFlag
		{
			get { return txtGenerationFlag; }
			set { txtGenerationFlag=value; }
		}
		public int HorzTextJust
		{
			get { return horzTxtJustification; }
			set { horzTxtJustification=value; }
		}
		public int VertTextJust
		{
			get { return vertTxtJustification; }
			set { vertTxtJustification=value; }
		}
		public string TextString
		{
			get { return txtString; }
			set { txtString=value; }
		}
		public string TextStyle
		{
			get { return txtStyleName;  }
			set { txtStyleName=value; }
		}


		/// <summary>
		/// Defaults give an unscaled width (factor 1.0), no rotation, no text (null) and the style
		/// name "standard". Both alignment points start as fresh points, so the transform methods
		/// can call into frstAllignPt without a null check.
		/// </summary>
		public LORDERIAText() 
		{
			entityType=EN_EntityType.TEXT;
			frstAllignPt=new LORDERIAPointEx();
			scndAllignPt=new LORDERIAPointEx();
			txtThickness=0.0;
			txtHeight=0.0;
			xWidthFactor=1.0;
			rotationAngle=0.0;
			obliqAngleVal=0.0;
			txtGenerationFlag=0;
			horzTxtJustification=0;
			vertTxtJustification=0;
			txtString=null;
			txtStyleName="standard";
		}


		/// <summary>
		/// Only the first alignment point is moved; the second alignment point keeps its old
		/// coordinates.
		/// </summary>
		public override void SetNewPos(LORDERIAPointEx BasePos,LORDERIAPointEx InsertPos)
		{
			frstAllignPt.SetNewPos(BasePos,InsertPos);
		}

		/// <summary>
		/// The X factor reaches only the alignment point, while the height follows the Y factor
		/// alone, e.g. height 2.5 with ScaleFacY 2 becomes 5.0. xWidthFactor is left as it was.
		/// </summary>
		public override void SetNewScaleFac(double ScaleFacX,double ScaleFacY)
		{
			frstAllignPt.SetNewScaleFac(ScaleFacX,ScaleFacY);
			TextHeight*=ScaleFacY;
		}

		/// <summary>
		/// The point is rotated by the same value that is added to RotAngle, so the two stay in
		/// step only while every rotation goes through this method.
		/// </summary>
		public override void SetNewAngle(double angle)
		{
			frstAllignPt.SetNewAngle(angle);
			RotAngle+=angle;
		}


		/// <summary>
		/// Strings are assigned by reference, which is harmless because .NET strings are immutable.
		/// The two points are cloned, so moving the copy leaves this entity's points unchanged.
		/// </summary>
		public override object Clone()
		{
			LORDERIAText clonedObject=new LORDERIAText();
			CopyEntityFields(clonedObject);
			clonedObject.FirstAllignPt=(LORDERIAPointEx)(this.FirstAllignPt.Clone());
			clonedObject.SecndAllignPt=(LORDERIAPointEx)(this.SecndAllignPt.Clone());
			clonedObject.TextHeight=TextHeight;
			clonedObject.XWidthFac=XWidthFac;
			clonedObject.RotAngle=RotAngle;
			clonedObject.ObliqAngle=ObliqAngle;
			clonedObject.txtThickness=txtThickness;
			clonedObject.TextGenerationFlag=txtGenerationFlag;
			clonedObject.HorzTextJust=HorzTextJust;
			clonedObject.VertTextJust=VertTextJust;
			clonedObject.TextString=TextString;
			clonedObject.TextStyle=TextStyle;
			return clonedObject;
		}


		/// <summary>
		/// Each key written here must match the key read in the serialization constructor, or
		/// deserialization throws for the missing name.
		/// </summary>
		public override void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			base.GetObjectData(info,context);
			info.AddValue("textFAP",frstAllignPt);
			info.AddValue("textHTJ",horzTxtJustification);
			info.AddValue("textOAV",obliqAngleVal);
			info.AddValue("textRA",rotationAngle);
			info.AddValue("textSAP",scndAllignPt);
			info.AddValue("textGF",txtGenerationFlag);
			info.AddValue("textH",txtHeight);
			info.AddValue("textS",txtString);
			info.AddValue("textSN",txtStyleName);
			info.AddValue("textT",txtThickness);
			info.AddValue("textVTJ",vertTxtJustification);
			info.AddValue("textWF",xWidthFactor);
		}

		/// <summary>
		/// Runs instead of the parameterless constructor. If the version check fails, the points
		/// and strings stay null and xWidthFactor stays 0, not 1.
		/// </summary>
		protected LORDERIAText(SerializationInfo info,StreamingContext context) :base(info,context) 
		{
			if(LORDERIAVersion.CurrentFileVersion>=LORDERIAVersion.FirstModifiedVersion)
			{
				frstAllignPt=(LORDERIAPointEx)info.GetValue("textFAP",typeof(LORDERIAPointEx));
				horzTxtJustification=(int)info.GetInt32("textHTJ");
				obliqAngleVal=(double)info.GetDouble("textOAV");
				rotationAngle=(double)info.GetDouble("textRA");
				scndAllignPt=(LORDERIAPointEx)info.GetValue("textSAP",typeof(LORDERIAPointEx));
				txtGenerationFlag=(int)info.GetInt32("textGF");
				txtHeight=(double)info.GetDouble("textH");
				txtString=(string)info.GetString("textS");
				txtStyleName=(string)info.GetString("textSN");
				txtThickness=(double)info.GetDouble("textT");
				vertTxtJustification=(int)info.GetInt32("textVTJ");
				xWidthFactor=(double)info.GetDouble("textWF");
			}
		}
	}

	/// <summary>
    /// Represents a spline entity.
    /// </summary>
    [Serializable] public class LORDERIASpline : LORDERIAEntity
    {
		// Members.
		private int splineFlag;					// spline type flag.
		/// <summary>
		/// The count fields below are stored separately from the array lengths. Counts drive Clone,
		/// FindExtents and ADDProximityPoint, while the Add methods check against the actual array
		/// lengths, so the two must be kept equal by the caller.
		/// </summary>
		private int splineDegree;				// degree of the spline curve.
		private double startTanXkVal;			// starting tangent values X-Component.
		private double startTanYVal;			// starting tangent values Y-Component.
		private double endTanXVal;				// ending tangent values X component.
		private double endTanYVal;				// ending tangent values Y component.
		private double kntTolerance;			// knot tolerance.
		private double ctrlTolerance;			// control point tolerance.
		private double fitToleranceVal;			// fit tolerance.
		private int controlPointsCount;			// number of control points.
		private int fitPointsCount;				// number of fit point.
		private int knotsCount;					// number of knots
		/// <summary>
		/// Its length is fixed by whoever assigns Knots; AddKnot only fills existing slots.
		/// </summary>
		private double[] knotSet;				// knot set
		private LORDERIAPointEx[] controlPointSet;	// points defining control polygon
		private LORDERIAPointEx[] fitPointSet;		// spline fit data  points


		// Properties.
		public int Flag
		{
			get{return splineFlag;}
			set{splineFlag=value;}
		}

		public int Degree
		{
			get{return splineDegree;}
			set{splineDegree=value;}
		}

		public double StartTangentX
		{
			get{return startTanXkVal;}	
			set{startTanXkVal=value;}	
		}

		public double StartTangentY
		{
			get{return startTanYVal;}
			set{startTanYVal=value;}
		}

		public double EndTangentX
		{
			get{return endTanXVal;}
			set{endTanXVal=value;}
		}

		public double EndTangentY
		{
			get{return endTanYVal;}
			set{endTanYVal=value;}
		}

		public int NoOfControlPoints
		{
			get{return controlPointsCount;}
			set{controlPointsCount=value;}
		}

		public int NoOfFitPoints
		{
			get{return fitPointsCount;}
			set{fitPointsCount=value;}
		}

		public int NoOfKnots
		{
			get{return knotsCount;}
			set{knotsCount=value;}
		}

		public double KnotTolerance
		{
			get{return kntTolerance;}
			set{kntTolerance=value;}
		}

		public double ControlTolerance
		{
			get{return ctrlTolerance;}
			set{ctrlTolerance=value;}
		}

		public double FitTolerance
		{
			get{return fitToleranceVal;}
			set{fitToleranceVal=value;}
		}

		public double[]Knots
		{
			get{return knotSet;}
			set{knotSet=value;}
		}

		public LORDERIAPointEx[] ControlPoints
		{
			get{return controlPointSet;}
			set{controlPointSet=value;}
		}

		public LORDERIAPointEx[] FitPoints
		{
			get{return fitPointSet;}
			set{fitPointSet=value;}
		}

		// Constructor.
		public LORDERIASpline()
			:base()
		{
			entityType=EN_EntityType.SPLINE;
			splineFlag=0;
			splineDegree=0;
			startTanXkVal=0.0;
			startTanYVal=0.0;
			endTanXVal=0.0;
			endTanYVal=0.0;
			kntTolerance=0.0;
			ctrlTolerance=0.0;
			fitToleranceVal=0.0;
			controlPointsCount=0;
			fitPointsCount=0;
			knotsCount=0;
			knotSet=new double[0];
			controlPointSet=new LORDERIAPointEx[0];
			fitPointSet=new LORDERIAPointEx[0];
		}


		// Methods
		public void AddKnot(int index,double val)
		{
			if(index>=0 && index<=knotSet.Length-1)
			{
				knotSet[index]=val;
				return;
			}
		}

		/// <summary>
		/// Puts a new default point at the index; as with AddKnot, out-of-range indexes are ignored
		/// and the array must already be sized through ControlPoints.
		/// </summary>
		public void AddControlPoint(int index)
		{
			if(index>=0 && index<=controlPointSet.Length-1)
			{
				controlPointSet[index] = new LORDERIAPointEx();
				return;
			}
		}

		/// <summary>
		/// Same contract as AddControlPoint, for the fit point array.
		/// </summary>
		public void AddFitPoint(int index)
		{
			if(index>=0 && index<=fitPointSet.Length-1)
			{
				fitPointSet[index] = new LORDERIAPointEx();
				return;
			}
		}

		/// <summary>
		/// The knot array is copied element by element. The point arrays are rebuilt from
		/// NoOfControlPoints and NoOfFitPoints, not from the source array lengths, so slots
		/// 0..count-1 must hold non-null points or the element Clone calls throw.
		/// </summary>
		public override object Clone()
		{
			LORDERIASpline clonedObject=new LORDERIASpline();
			this.CopyEntityFields(clonedObject);
			clonedObject.splineFlag=this.splineFlag;
			clonedObject.knotSet=(double[])this.knotSet.Clone();
			clonedObject.splineDegree=this.splineDegree;
			clonedObject.startTanXkVal=this.startTanXkVal;
			clonedObject.startTanYVal=this.startTanYVal;
			clonedObject.endTanXVal=this.endTanXVal;
			clonedObject.endTanYVal=this.endTanYVal;
			clonedObject.kntTolerance=this.kntTolerance;
			clonedObject.ctrlTolerance=this.ctrlTolerance;
			clonedObject.fitToleranceVal=this.fitToleranceVal;
			clonedObject.controlPointsCount=this.controlPointsCount;
			clonedObject.fitPointsCount=this.fitPointsCount;
			clonedObject.knotsCount=this.knotsCount;
			// With a count smaller than the source array, the copy is shorter and drops the
			// trailing points; a larger count throws IndexOutOfRange.
			clonedObject.ControlPoints=new LORDERIAPointEx[NoOfControlPoints];
			clonedObject.fitPointSet=new LORDERIAPointEx[NoOfFitPoints];
			for(int i=0;i<this.NoOfControlPoints;i++)
			{
				clonedObject.ControlPoints[i]=(LORDERIAPointEx)this.ControlPoints[i].Clone();
			}

			for(int i=0;i<this.NoOfFitPoints;i++)
			{
				clonedObject.fitPointSet[i]=(LORDERIAPointEx)this.fitPointSet[i].Clone();
			}
			
			return clonedObject;
		}


		// Overiden implementation functions.
		public override void SetNewPos(LORDERIAPointEx BasePos,LORDERIAPointEx InsertPos)
		{
			// Iterates the whole control array regardless of controlPointsCount; the control array
			// is not null-checked, unlike the fit array below.
			foreach(LORDERIAPointEx pt in this.ControlPoints)
			{
				pt.SetNewPos(BasePos,InsertPos);
			}
			if (fitPointSet!=null)
			{
				foreach(LORDERIAPointEx pt in this.fitPointSet)
				{
					pt.SetNewPos(BasePos,InsertPos);
				}
			}
		}
		public override void SetNewScaleFac(double ScaleFacX,double ScaleFacY)
		{
			// Both point sets are scaled in place; knots and tangents are left untouched.
			foreach(LORDERIAPointEx pt in this.ControlPoints)
			{
				pt.SetNewScaleFac(ScaleFacX,ScaleFacY);
			}
			if (fitPointSet!=null)
			{
				foreach(LORDERIAPointEx pt in this.fitPointSet)
				{
					pt.SetNewScaleFac(ScaleFacX,ScaleFacY);
				}
			}
		}

		public override void  SetNewAngle(double Angle)
		{
			// Rotates every control point and, when present, every fit point by the same angle;
			// tangent components are not rotated.
			foreach(LORDERIAPointEx pt in this.ControlPoints)
			{
				pt.SetNewAngle(Angle);
			}
			if (fitPointSet!=null)
			{
				foreach(LORDERIAPointEx pt in this.fitPointSet)
				{
					pt.SetNewAngle(Angle);
				}
			}
		}

		#region IPolymorphism

		/// <summary>
		/// Seeds the box with opposite infinities so the first point replaces both corners. For
		/// example, points (1,5) and (3,2) give lower-left (1,2) and upper-right (3,5). With a zero
		/// count it returns false and leaves both output points unchanged.
		/// </summary>
		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt,LORDERIAPointEx entityUpperRightPt)
		{
			if(controlPointsCount>0)
			{
				entityLowerLeftPt.X=Double.PositiveInfinity;
				entityLowerLeftPt.Y=Double.PositiveInfinity;
				entityUpperRightPt.X=Double.NegativeInfinity;
				entityUpperRightPt.Y=Double.NegativeInfinity;

				for(int i=0;i<this.controlPointsCount;i++)
				{
					LORDERIAPointEx pt=controlPointSet[i];
					if(pt.X<entityLowerLeftPt.X)
					{
						entityLowerLeftPt.X=pt.X;
					}
					if(pt.Y<entityLowerLeftPt.Y)
					{
						entityLowerLeftPt.Y=pt.Y;
					}
					if(pt.X>entityUpperRightPt.X)
					{
						entityUpperRightPt.X=pt.X;
					}
					if(pt.Y>entityUpperRightPt.Y)
					{
						entityUpperRightPt.Y=pt.Y;
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Appends the first control point and the one at controlPointsCount-1 and returns the same
		/// list. With one point it adds that point twice, and with a zero count the first access is
		/// outside the array.
		/// </summary>
		public override ArrayList ADDProximityPoint(ArrayList proximityList)
		{
			proximityList.Add(controlPointSet[0]);
			proximityList.Add(controlPointSet[controlPointsCount-1]);
			return proximityList;
		}
		#endregion

		/// <summary>
		/// Arrays are written as whole objects, so the point elements must themselves be
		/// serializable; the keys must match the serialization constructor.
		/// </summary>
		public override void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			base.GetObjectData(info,context);
			info.AddValue("splineCPC",controlPointsCount);
			info.AddValue("splineCPS",controlPointSet);
			info.AddValue("splineCT",ctrlTolerance);
			info.AddValue("splineendTANX",endTanXVal);
			info.AddValue("splineendTANY",endTanYVal);
			info.AddValue("splineFPC",fitPointsCount);
			info.AddValue("splineFPS",fitPointSet);
			info.AddValue("splineFT",fitToleranceVal);
			info.AddValue("splineKS",knotSet);
			info.AddValue("splineKT",kntTolerance);
			info.AddValue("splineKC",knotsCount);
	 		info.AddValue("splineDegree",splineDegree);
	 		info.AddValue("splineFlag",splineFlag);
	 		info.AddValue("splineSTANX",startTanXkVal);
			info.AddValue("splineSTANY",startTanYVal);
		}

		/// <summary>
		/// The counts and arrays are restored independently, so a stream whose counts disagree with
		/// its array lengths reproduces that mismatch.
		/// </summary>
		protected LORDERIASpline(SerializationInfo info,StreamingContext context) :base(info,context) 
		{
			if(LORDERIAVersion.CurrentFileVersion>=LORDERIAVersion.FirstModifiedVersion)
			{
				controlPointsCount=(int)info.GetInt32("splineCPC");
				controlPointSet=(LORDERIAPointEx[])info.GetValue("splineCPS",typeof(LORDERIAPointEx[]));
				ctrlTolerance=(double)info.GetDouble("splineCT");
				endTanXVal=(double)info.GetDouble("splineendTANX");
				endTanYVal=(double)info.GetDouble("splineendTANY");
				fitPointsCount=(int)info.GetInt32("splineFPC");
				fitPointSet=(LORDERIAPointEx[])info.GetValue("splineFPS",typeof(LORDERIAPointEx[]));
				fitToleranceVal=(double)info.GetDouble("splineFT");
				knotSet=(double[])info.GetValue("splineKS",typeof(double[]));
				kntTolerance=(double)info.GetDouble("splineKT");
				knotsCount=(int)info.GetInt32("splineKC");
				splineDegree=(int)info.GetInt32("splineDegree");
				splineFlag=(int)info.GetInt32("splineFlag");
				startTanXkVal=(double)info.GetDouble("splineSTANX");
				startTanYVal=(double)info.GetDouble("splineSTANY");
			}
		}
	}
   
	/// <summary>
	/// Class to represent Image entity
	/// </summary>
	[Serializable] public class LORDERIAImage : LORDERIAEntity
	{
		// Entity specific parameters
		protected LORDERIAPointEx insertPt;             // Insertion point of the image in WCS
		/// <summary>
		/// FindExtents rotates a copy of this point about insertPt, so it is read as the unrotated
		/// opposite corner.
		/// </summary>
		protected LORDERIAPointEx secondPt;             // Second point of the parallelogram's vertex
		protected ETLLWPolyLine imageClipBoundry;        // Clipping Boundries if any
		protected double uVectorXVal;               // U Vector of image starting from insertPt
		protected double uVectorYVal;
		protected double vVectorXVal;               // V Vector of image starting from insertPt, Note U and V vectors are orthogonal
		protected double vVectorYVal;       
		protected string imageDefReference;       // Image def reference 
		protected int displayProperties;      // Display properties: 1=>sho,2=>use clipping bundery,4=>Transparency is on,8=> Clipping is on
		protected double imageSizeUVal;              // U magnitude in terms of pixels 
		protected double imageSizeVVal;              // V magnitude in terms of pixels
		protected bool clipStateFlag;           // Clipping if on or off
		protected bool boundryTypeFlag;         // Is clipping rectangular or polygonal ?
		/// <summary>
		/// Null until one of the Load methods, the ImageData setter, Clone or deserialization
		/// provides a bitmap.
		/// </summary>
		private Bitmap imgData;                  // Bitmap of image
		/// <summary>
		/// FindExtents multiplies this by 180/π before rotating, so it is treated as radians, e.g.
		/// π/2 becomes 90.
		/// </summary>
		private double imgAngle;                  // Image angle (needed for transformations)


		public double ImageAngle
		{
			get{return imgAngle;}
			set{imgAngle=value;}
		}

		public Bitmap ImageData
		{
			get{return imgData;}
			set{imgData=value;}
		}

		public LORDERIAPointEx InsertPoint
		{
			get{return insertPt;}
			set{insertPt=value;}
		}
		
		public LORDERIAPointEx SecondPoint
		{
			get{return secondPt;}
			set{secondPt=value;}
		}
		
		public ETLLWPolyLine ClipBoundry
		{
			get{return imageClipBoundry;}
			set{imageClipBoundry=value;}
		}
		
		public double UVectorX
		{
			get{return uVectorXVal;}
			set{uVectorXVal=value;}
		}
		
		public double UVectorY
		{
			get{return uVectorYVal;}
			set{uVectorYVal=value;}
		}
		
		public double VVectorX
		{
			get{return vVectorXVal;}
			set{vVectorXVal=value;}
		}
		
		public double VVectorY
		{
			get{return vVectorYVal;}
			set{vVectorYVal=value;}
		}
		
		public double SizeU
		{
			get{return imageSizeUVal;}
			set{imageSizeUVal=value;}
		}
		
		public double SizeV
		{
			get{return imageSizeVVal;}
			set{imageSizeVVal=value;}
		}

		public string ImagedefRef
		{
			get{return imageDefReference;}
			set{imageDefReference=value;}
		}
		
		public int DispProperties
		{
			get{return displayProperties;}
			set{displayProperties=value;}
		}
		
		public bool ClipState
		{
			get{return clipStateFlag;}
			set{clipStateFlag=value;}
		}
		
		public bool BoundryType
		{
			get{return boundryTypeFlag;}
			set{boundryTypeFlag=value;}
		}



		/// <summary>
		/// The clip boundary starts as an empty polyline so Clone can call ClipBoundry.Clone
		/// without a null check; imgData stays null.
		/// </summary>
		public LORDERIAImage() : base()
		{
			entityType = EN_EntityType.IMAGE;
			insertPt = new LORDERIAPointEx();
            secondPt = new LORDERIAPointEx();
            imageClipBoundry = new ETLLWPolyLine();
			uVectorXVal = 0.0;
			uVectorYVal = 0.0;
			vVectorXVal = 0.0;
			vVectorYVal = 0.0;
			imageSizeUVal = 0.0;
			imageSizeVVal = 0.0;
			imageDefReference = "";
			displayProperties = 0;
			clipStateFlag = false;
			boundryTypeFlag = false;
			imgAngle = 0;
		}
		
		/// <summary>
		/// The box is built from only two corners: insertPt and the rotated second point. For
		/// example, insert (0,0), second (4,3) and angle 0 give lower-left (0,0) and upper-right
		/// (4,3). The other two parallelogram corners are not considered, and it always returns
		/// true.
		/// </summary>
		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
		{
			// Works on a clone so the stored secondPt is not rotated by computing extents.
			LORDERIAPointEx tmp =(LORDERIAPointEx)(secondPt.Clone());
			tmp.SetNewAngle(ImageAngle*180/Math.PI,insertPt);
			if(insertPt.X < tmp.X)
			{
				entityLowerLeftPt.X = insertPt.X;
				entityUpperRightPt.X = tmp.X;
			}
			else
			{
				entityUpperRightPt.X = insertPt.X;
				entityLowerLeftPt.X = tmp.X;
			}
			if(insertPt.Y < tmp.Y)
			{
				entityLowerLeftPt.Y = insertPt.Y;
				entityUpperRightPt.Y = tmp.Y;
			}
			else
			{
				entityUpperRightPt.Y = insertPt.Y;
				entityLowerLeftPt.Y = tmp.Y;
			}

			return true;
		}
		
		/// <summary>
		/// Uses the System.Drawing.Bitmap file constructor, which throws when the file cannot be
		/// opened as an image.
		/// </summary>
		public void LoadBitmapDataFromFile(string bitmapFileName)
		{
			imgData = new Bitmap(bitmapFileName);
		}
		
		/// <summary>
		/// Stores the caller's bitmap by reference; later changes to that bitmap show through this
		/// entity.
		/// </summary>
		public void LoadBitmapData(Bitmap bitmap)
		{
			imgData = bitmap;
		}

		/// <summary>
		/// The bitmap is cloned when present, so the copy does not share pixel data with the
		/// source.
		/// </summary>
		public override Object Clone()
		{
			LORDERIAImage clonedObject = new LORDERIAImage();
			CopyEntityFields(clonedObject);
			clonedObject.InsertPoint = (LORDERIAPointEx)InsertPoint.Clone();
			clonedObject.SecondPoint = (LORDERIAPointEx)SecondPoint.Clone();
			clonedObject.ClipBoundry = (ETLLWPolyLine)ClipBoundry.Clone();
			clonedObject.UVectorX = UVectorX;
			clonedObject.UVectorY = UVectorY;
			clonedObject.VVectorX = VVectorX;
			clonedObject.VVectorY = VVectorY;
			// The sizes pass through an int cast, so fractions are dropped, e.g. 640.7 becomes
			// 640.0 in the copy.
			clonedObject.SizeU = (int)SizeU;
			clonedObject.SizeV = (int)SizeV;
			clonedObject.ImagedefRef = ImagedefRef;
			clonedObject.DispProperties = DispProperties;
			clonedObject.ClipState = ClipState;
			clonedObject.BoundryType = BoundryType;
			clonedObject.ImageAngle = ImageAngle;
			clonedObject.ImageData = ImageData != null ? (Bitmap)ImageData.Clone() : null;
			return clonedObject;
		}

		/// <summary>
		/// The key "imageUVectirY" is spelled this way in both writer and reader, and renaming it
		/// on one side only breaks round-tripping.
		/// </summary>
		public override void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			base.GetObjectData(info,context);
			info.AddValue("imageBTF",boundryTypeFlag);
			info.AddValue("imageCSF",clipStateFlag);
			info.AddValue("imageDP",displayProperties);
			info.AddValue("imageCP",imageClipBoundry);
			info.AddValue("imageDR",imageDefReference);
			info.AddValue("imageUValue",imageSizeUVal);
			info.AddValue("imageVValue",imageSizeVVal);
			info.AddValue("imageAngle",imgAngle);
			info.AddValue("imageData",imgData);
			info.AddValue("imageInsertP",insertPt);
			info.AddValue("imageSecondP",secondPt);
			info.AddValue("imageUVectorX",uVectorXVal);
			info.AddValue("imageUVectirY",uVectorYVal);
			info.AddValue("imageVVectorX",vVectorXVal);
			info.AddValue("imageVVectorY",vVectorYVal);
		}

		/// <summary>
		/// imgData is read back as a Bitmap object. When the version check fails, the points and
		/// clip boundary remain null, so FindExtents and Clone would throw on such an entity.
		/// </summary>
		protected LORDERIAImage(SerializationInfo info,StreamingContext context) :base(info,context) 
		{
			if(LORDERIAVersion.CurrentFileVersion>=LORDERIAVersion.FirstModifiedVersion)
			{
				boundryTypeFlag=(bool)info.GetBoolean("imageBTF");
				clipStateFlag=(bool)info.GetBoolean("imageCSF");
				displayProperties=(int)info.GetInt32("imageDP");
				imageClipBoundry=(ETLLWPolyLine)info.GetValue("imageCP",typeof(ETLLWPolyLine));
				imageDefReference=(string)info.GetString("imageDR");
				imageSizeUVal=(double)info.GetDouble("imageUValue");
				imageSizeVVal=(double)info.GetDouble("imageVValue");
				imgAngle=(double)info.GetDouble("imageAngle");
				imgData=(Bitmap)info.GetValue("imageData",typeof(Bitmap));
				insertPt=(LORDERIAPointEx)info.GetValue("imageInsertP",typeof(LORDERIAPointEx));
				secondPt=(LORDERIAPointEx)info.GetValue("imageSecondP",typeof(LORDERIAPointEx));
				uVectorXVal=(double)info.GetDouble("imageUVectorX");
				uVectorYVal=(double)info.GetDouble("imageUVectirY");
				vVectorXVal=(double)info.GetDouble("imageVVectorX");
				vVectorYVal=(double)info.GetDouble("imageVVectorY");
			}
		}
	}
}
