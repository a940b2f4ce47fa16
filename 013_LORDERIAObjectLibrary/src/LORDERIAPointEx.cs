using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary {

	/// <summary>
	/// <para>
	/// 	This structure is used to represent a point in a 3 dimensional
	/// 	space along with bulge. 
	/// </para>
	/// 
	/// <list type="LORDERIAPointEx member functions">
	///		<item>
	///			<description>
	///			SetNewAngle(Angle) 
	///			</description>
	///		</item>
	///		<item>
	///			<description>
	///			SetNewPos(Base Pos,Insert Pos)
	///			</description>
	///		</item>
	///		<item>
	///			<description>
	///			SetNewScaleFac (Scale Fac X,Scale Fac Y,Scale Fac Z)
	///			</description>
	///		</item>
	/// </list>
	/// 
	/// </summary>
	[Serializable]
    public class LORDERIAPointEx : ICloneable,ISerializable {
		// These members are used to hold the object in memory.
		private double buldgeVal;
		private double curveFitTangent;
		private bool curvePt;
		private double endWidthVal;
		private EN_PointType ptType;
		private double startWidthVal;
		private double weight;
		private double xCoord;
		private double yCoord;
		private double zCoord;

		/// <summary>
		/// The weight defaults to 1.0 and not 0, so a new point counts fully when weights are used.
		/// </summary>
		public LORDERIAPointEx() : base() {
            xCoord = 0;
            yCoord = 0;
            zCoord = 0;
            weight = 1.0;
            startWidthVal = 0;
            endWidthVal = 0;
            buldgeVal = 0;
            curveFitTangent = 0;
            curvePt = false;
            ptType = EN_PointType.POINT;
        }

        public LORDERIAPointEx(double x,double y) {
            xCoord = x;
            yCoord = y;
            zCoord = 0;
            weight = 1.0;
            startWidthVal = 0;
            endWidthVal = 0;
            buldgeVal= 0;
            curveFitTangent = 0;
            curvePt = false;
            ptType = EN_PointType.POINT;
        }

        /// <summary>
        /// BinaryFormatter Constructor
        /// For LORDERIA 8.5, we define a custom serialization/deserialization
        /// In customized,we dont preserve the version of the assembly but 
        /// manually check on the value from the Object serialization info.
        /// The backward compatability is also implemented using this method.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        /// <remarks> 
        /// reference data must be initialized with a default constructor;Thus initialize reference types in 
        /// the default constructor so that they will be correctly initialized.
        /// </remarks>
        protected LORDERIAPointEx(SerializationInfo info, StreamingContext context) {

            //Use ReflectionALL Naming Convention to protect against newer fields being added            
            buldgeVal = info.GetDouble("Buldge");    
            // Every key is read unconditionally. A key missing from the stream throws a
            // SerializationException, so the names must match GetObjectData.
            curveFitTangent = info.GetDouble("CurveFitTangent");    
            curvePt = info.GetBoolean("IsCurvePoint");   
            endWidthVal = info.GetDouble("EndWidth");   
            // ptType still holds the enum default here. Its GetType() is still EN_PointType, which
            // is all this call needs.
            ptType = (EN_PointType) info.GetValue("PointType",ptType.GetType());    
            startWidthVal = info.GetDouble("StartWidth");    
            weight = info.GetDouble("W");     
            xCoord = info.GetDouble("X");     
            yCoord = info.GetDouble("Y");      
            zCoord = info.GetDouble("Z");        
        } 

        public LORDERIAPointEx(double x, double y,double z) {
            xCoord = x;
            yCoord = y;
            zCoord = z;
            weight = 1.0;
            startWidthVal = 0;
            endWidthVal = 0;
            buldgeVal = 0;
            curveFitTangent = 0;
            curvePt = false;
            ptType = EN_PointType.POINT;
        }

        public object Clone() {
            LORDERIAPointEx objectClone = new LORDERIAPointEx();
            objectClone.X = X;
            objectClone.Y = Y;
            objectClone.Z = Z;
            objectClone.W = W;
            objectClone.Buldge = Buldge;
            return objectClone;
        }

        //GetObjectData Interface implementation for BinaryFormatter
        //The values here should be the same as the previous constructors, or errors will
        //be introduced in the deserialization.
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {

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

        /// <summary>
        /// The angle is in degrees, counterclockwise about the origin. The old X and Y are held
        /// first because both new values need the originals. A point at (1,0) turned by 90 lands at
        /// about (0,1).
        /// </summary>
        public virtual void SetNewAngle(double angle) {   
            double theta = angle * Math.PI / 180;
            double xCurrent = xCoord;
            double yCurrent = yCoord;
            xCoord = xCurrent * Math.Cos(theta) - yCurrent * Math.Sin(theta);
            yCoord = yCurrent * Math.Cos(theta) + xCurrent * Math.Sin(theta);
        }

        /// <summary>
        /// Rotate  a point about any user specified base point
        /// </summary>
        /// <param name="angle"></param>
        public void SetNewAngle(double angle, LORDERIAPointEx basePt) {
            double theta = angle * Math.PI / 180;
            double xCurrent = xCoord;
            double yCurrent = yCoord;
            // This is the same as shifting basePt to the origin, rotating, and shifting back. For
            // 90 degrees about (1,1), the point (2,1) becomes (1,2).
            xCoord = xCurrent * Math.Cos(theta) - yCurrent * Math.Sin(theta) + basePt.X * (1 - Math.Cos(theta)) + basePt.Y * (Math.Sin(theta));
            yCoord = yCurrent * Math.Cos(theta) + xCurrent * Math.Sin(theta) + basePt.Y * (1 - Math.Cos(theta)) - basePt.X * Math.Sin(theta);
        }

        /// <summary>
        /// Only X and Y move by the offset; Z is left as it is.
        /// </summary>
        public void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos) {
            xCoord = xCoord + (InsertPos.X - BasePos.X);
            yCoord = yCoord + (InsertPos.Y - BasePos.Y);
        }

        /// <summary>
        /// The point scales about the origin, and Z is unchanged. Only the three-factor overload
        /// also scales Z.
        /// </summary>
        public void SetNewScaleFac(double ScaleFacX, double ScaleFacY) {
            xCoord *= ScaleFacX;
            yCoord *= ScaleFacY;
        }

        /// <summary>
        /// SetNEWSCALE FAC FOR 3D SHOULD BE DONE BY Y OR Z AXIS Rotatiion
        /// </summary>
        /// <param name="ScaleFacX"></param>
        /// <param name="ScaleFacY"></param>
        /// <param name="ScaleFacZ"></param>
        public void SetNewScaleFac(double ScaleFacX, double ScaleFacY, double ScaleFacZ) {
            xCoord *= ScaleFacX;
            yCoord *= ScaleFacY;
            zCoord *= ScaleFacZ;
        }

        public double Buldge {
            get {
                return buldgeVal;
            }
            set {
                buldgeVal = value;
            }
        }

        public double CurveFitTangent {
            get {
                return curveFitTangent;
            }
            set {
                curveFitTangent = value;
            }
        }

        public double EndWidth {
            get {
                return endWidthVal;
            }
            set {
                endWidthVal = value;
            }
        }

        public bool IsCurvePoint {
            get {
                return curvePt;
            }
            set {
                curvePt = value;
            }
        }

        public EN_PointType PointType {
            get {
                return ptType;
            }
            set {
                ptType = value;
            }
        }

        public double StartWidth {
            get {
                return startWidthVal;
            }
            set {
                startWidthVal = value;
            }
        }

        public double W {
            get {
                return weight;
            }
            set {
                weight = value;
            }
        }

        public double X {
            get {
                return xCoord;
            }
            set {
                xCoord = value;
            }
        }

        public double Y {
            get {
                return yCoord;
            }
            set {
                yCoord = value;
            }
        }

        public double Z {
            get {
                return zCoord;
            }
            set {
                zCoord = value;
            }
        }
    }
}
