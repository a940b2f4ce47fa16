/*
 * Holds one vertex: X, Y and Z coordinates plus the weight, start and end widths, bulge, curve-fit
 * tangent, curve flag and point type that polylines and splines attach to it. Entities such as
 * inserts and solids keep instances of it and forward their move, scale and rotate requests, so
 * SetNewPos, SetNewScaleFac and SetNewAngle change X and Y in place (and Z in the three-factor
 * scale). It implements ICloneable and ISerializable, and its writer and protected constructor use
 * the same ten named keys.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	[Serializable]
	public class LORDERIAPointEx : ICloneable, ISerializable
	{

		#region "Point Components Definition"
		//	X, Y, Z coordinate value
		// **********************************************************************************
        private double xCoord;
		public double X
		{
			get { return xCoord; }			//하나의 변수에 getter와 setter라는 2개의 활성화 된 함수 존재
			set { xCoord = value; }
		}

		// **********************************************************************************

        private double yCoord;
		public double Y
		{
		    get { return yCoord; }
			set { yCoord = value; }
		}

		// **********************************************************************************
        private double zCoord;
		public double Z
		{
		    get { return zCoord; }
			set { zCoord = value; }
		}

		//	Vertex weight (Used by Polylines and splines)
		// **********************************************************************************
        private double weight;
		public double W
		{
            get { return weight; }
			set { weight = value; }
		}

		//  StartWidth of 2D-Vertex (Used by Polylines)
		// **********************************************************************************
        private double startWidthVal;
		public double StartWidth
		{
			get { return startWidthVal; }
			set { startWidthVal = value; }
		}
		
		// EndWidth of 2D-Vertex (Used by Polylines)
		// **********************************************************************************
        private double endWidthVal;
		public double EndWidth
		{
			get { return endWidthVal; }
			set { endWidthVal = value; }
		}
			
		//  Bulge of 2D-Vertex (Used by Polylines)
		// **********************************************************************************
        private double buldgeVal;
		public double Buldge
		{
			get { return buldgeVal; }
			set { buldgeVal = value; }
		}
				
		//	Curve Fit Tangent Direction (Used by Polylines)
		// **********************************************************************************
        private double curveFitTangent;

		public double CurveFitTangent
		{
			get { return curveFitTangent; }
			set { curveFitTangent = value; }
		}
		//	Used to determine whether to process as curve or not
		// **********************************************************************************
        private bool curvePt;

	    public bool IsCurvePoint
	    {
	        get { return curvePt; }
	        set { curvePt = value; }
	    }

	    //	Point Type (Used to determine whether the point is used to define a spline or a control point (POINT, SPLINE or CONTROL)
	    // **********************************************************************************
        private EN_PointType ptType;

	    public EN_PointType PointType
	    {
	        get { return ptType; }
	        set { ptType = value; }
	    }
		#endregion

	    #region Constructors
	    /// <summary>
	    /// Every constructor sets the same defaults: W is 1, widths, bulge and tangent are 0, the
	    /// point is not a curve point and its type is POINT; Z is 0 unless it is passed in.
	    /// </summary>
	    public LORDERIAPointEx()
		{
			this.X = 0;
			this.Y = 0;
			this.Z = 0;
			this.W = 1;
			this.StartWidth = 0;
			this.EndWidth = 0;
			this.Buldge = 0;
			this.CurveFitTangent = 0;
			this.IsCurvePoint = false;
			this.PointType = EN_PointType.POINT;
		}
		
		// point에 x, y값 저장
		public LORDERIAPointEx(double x, double y)
		{
			this.X = x;
			this.Y = y;
			this.Z = 0;
			this.W = 1;
			this.StartWidth = 0;
			this.EndWidth = 0;
			this.Buldge = 0;
			this.CurveFitTangent = 0;
			this.IsCurvePoint = false;
			this.PointType = EN_PointType.POINT;
		}


		public LORDERIAPointEx(double x, double y, double z)
		{
			this.X = x;
			this.Y = y;
			this.Z = z;
			this.W = 1;
			this.StartWidth = 0;
			this.EndWidth = 0;
			this.Buldge = 0;
			this.CurveFitTangent = 0;
			this.IsCurvePoint = false;
			this.PointType = EN_PointType.POINT;
		}
		#endregion

		// **********************************************************************************
		// Clone method inherited from ICloneable
		public object Clone()
		{
			// The copy starts from the parameterless constructor and then takes this point's
			// values, so it is a separate object the caller can move without changing this one.
			LORDERIAPointEx pt = new LORDERIAPointEx();
			pt.X = this.X;
			pt.Y = this.Y;
			pt.Z = this.Z;
			pt.W = this.W;
			pt.Buldge = this.Buldge;
			return pt;
		}
		// *********************************************************************************************
		#region "Utility routines"
		// **********************************************************************************
		public void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
		{
			// Translation by the offset InsertPos minus BasePos, in X and Y only: with base (1, 1)
			// and insert (4, 3), the point (2, 5) moves to (5, 7).
			X += InsertPos.X - BasePos.X;
			Y += InsertPos.Y - BasePos.Y;
		}
        #region Scale viewport
        public void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
        {
            // Scaling is about the origin and leaves Z alone: (3, -2) scaled by (2, 0.5) becomes
            // (6, -1).
            X *= ScaleFacX;
            Y *= ScaleFacY;
        }

        public void SetNewScaleFac(double ScaleFacX, double ScaleFacY, double ScaleFacZ)
        {
            // This overload also scales Z, for callers that work in three dimensions.
            X *= ScaleFacX;
            Y *= ScaleFacY;
            Z *= ScaleFacZ;
        }
        #endregion
        // *********************************************************************************************
        // Rotate a point
        public virtual void SetNewAngle(double angle)
        {
            // The angle arrives in degrees and is turned into radians; a positive angle turns the
            // point counterclockwise about the origin.
            double rotAngle = angle * (Math.PI / 180);

            double OrigX = this.X;
            double OrigY = this.Y;

            // Standard 2D rotation: (1, 0) rotated by 90 gives about (0, 1), since the cosine of
            // pi/2 is only nearly zero in floating point.
            double NewX = (OrigX * Math.Cos(rotAngle)) - (OrigY * Math.Sin(rotAngle));
            double NewY = (OrigY * Math.Cos(rotAngle)) + (OrigX * Math.Sin(rotAngle));

            this.X = NewX;
            this.Y = NewY;
        }

        public void SetNewAngle(double angle, LORDERIAPointEx basePt)
        {
            double rotAngle = angle * (Math.PI / 180);

            double OrigX = this.X;
            double OrigY = this.Y;

            // Expanded form of base + R(point - base), which rotates about basePt instead of the
            // origin: (2, 1) rotated by 90 about (1, 1) ends at (1, 2).
            double NewX = (OrigX * Math.Cos(rotAngle)) - (OrigY * Math.Sin(rotAngle)) + basePt.X * (1 - Math.Cos(rotAngle)) + basePt.Y * Math.Sin(rotAngle);
            double NewY = (OrigY * Math.Cos(rotAngle)) + (OrigX * Math.Sin(rotAngle)) + basePt.Y * (1 - Math.Cos(rotAngle)) - basePt.X * Math.Sin(rotAngle);

            this.X = NewX;
            this.Y = NewY;
        }
		#endregion

        #region Serialization
        /// <summary>
        /// Key order does not matter, but each name has to match the one read in the protected
        /// constructor.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            info.AddValue("Buldge", buldgeVal);
            info.AddValue("CurveFitTangent", curveFitTangent);
            info.AddValue("IsCurvePoint", curvePt);
            info.AddValue("EndWidth", endWidthVal);
            info.AddValue("PointType", ptType);
            info.AddValue("StartWidth", startWidthVal);
            info.AddValue("W", weight);
            info.AddValue("X", xCoord);
            info.AddValue("Y", yCoord);
            info.AddValue("Z", zCoord);
        }
        protected LORDERIAPointEx(SerializationInfo info, StreamingContext context)
        {
            // SerializationInfo throws a SerializationException when one of these ten keys is
            // absent from the stream.
            buldgeVal = (double)info.GetDouble("Buldge");
            curveFitTangent = (double)info.GetDouble("CurveFitTangent");
            curvePt = (bool)info.GetBoolean("IsCurvePoint");
            endWidthVal = (double)info.GetDouble("EndWidth");
            // ptType still holds its default value here; GetType on it yields the EN_PointType
            // type that GetValue needs to rebuild the enum.
            ptType = (EN_PointType)info.GetValue("PointType", ptType.GetType());
            startWidthVal = (double)info.GetDouble("StartWidth");
            weight = (double)info.GetDouble("W");
            xCoord = (double)info.GetDouble("X");
            yCoord = (double)info.GetDouble("Y");
            zCoord = (double)info.GetDouble("Z");
        }
        #endregion
    }
}
