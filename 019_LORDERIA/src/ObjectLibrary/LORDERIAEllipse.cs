/*
 * Stores an elliptical arc as a centre, a major-axis vector relative to that centre, a minor/major
 * ratio, and start and end parametric angles measured from the major axis. A point at parameter t
 * is the centre plus a·cos t along the major axis plus b·sin t at right angles to it. Extents,
 * proximity points and scaling all evaluate that same rotated form. Moving touches only the
 * centre, because the axis vector is relative. Scaling recomputes the axes and shifts the angles
 * so the stored arc traces the scaled shape.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace LORDERIA.ObjectLibrary
{
	[Serializable]
	public class LORDERIAEllipse : LORDERIAEntity
	{
		protected LORDERIAPointEx centerPt;
		/// <summary>
		/// Offset from centerPt to the end of the semi-major axis, not an absolute point. Its
		/// length is a and its direction is the axis rotation.
		/// </summary>
		protected LORDERIAPointEx majorAxisEndPt;
		protected double minorByMajor;
		/// <summary>
		/// Parametric angles in radians, relative to the major axis. The arc runs counter-clockwise
		/// from startAngle to endAngle.
		/// </summary>
		protected double startAngle;
		protected double endAngle;
		protected EN_EllipseDirection direction;

		public LORDERIAPointEx CenterPoint { get { return centerPt; } set { centerPt = value; } }
		public LORDERIAPointEx EndMajorPoint { get { return majorAxisEndPt; } set { majorAxisEndPt = value; } }
		public double RatioMinorMajor { get { return minorByMajor; } set { minorByMajor = value; } }
		public double StartParam { get { return startAngle; } set { startAngle = value; } }
		public double EndParam { get { return endAngle; } set { endAngle = value; } }
		public EN_EllipseDirection Direction { get { return direction; } set { direction = value; } }

		public LORDERIAEllipse()
		{
			entityType = EN_EntityType.ELLIPTICALARC;
			centerPt = new LORDERIAPointEx();
			majorAxisEndPt = new LORDERIAPointEx();
			minorByMajor = 0.0;
			startAngle = 0.0;
			endAngle = 0.0;
		}

		public override Object Clone()
		{
			LORDERIAEllipse cloneEllp = new LORDERIAEllipse();
			cloneEllp.entityType = entityType;
			CopyEntityFields(cloneEllp);

			cloneEllp.centerPt = (LORDERIAPointEx)centerPt.Clone();
			cloneEllp.majorAxisEndPt = (LORDERIAPointEx)majorAxisEndPt.Clone();
			cloneEllp.minorByMajor = minorByMajor;
			cloneEllp.startAngle = startAngle;
			cloneEllp.endAngle = endAngle;
			return cloneEllp;
		}

		/// <summary>
		/// Only the centre moves, because the major-axis vector is relative and keeps its length
		/// and direction.
		/// </summary>
		public override void SetNewPos( LORDERIAPointEx BasePos ,LORDERIAPointEx InsertPos)
		{
			centerPt.SetNewPos(BasePos ,InsertPos);
		}

		public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
		{
			double arcMajor = Math.Abs(Math.Sqrt(Math.Pow(majorAxisEndPt.X,2) + Math.Pow(majorAxisEndPt.Y,2)));
			double arcMinor = arcMajor*minorByMajor;
			double angleMajor = Math.Atan2(majorAxisEndPt.Y,majorAxisEndPt.X);
			// XX, YY and eraa build the derivative of the scaled point's squared distance from the
			// centre. Its zero, found at angleMajorNew, is the parameter where the scaled ellipse
			// reaches an axis.
			double XX = arcMinor*arcMinor - (arcMinor*arcMinor + arcMajor*arcMajor) * Math.Pow(Math.Cos(angleMajor),2);
			double YY = arcMinor*arcMinor - (arcMinor*arcMinor + arcMajor*arcMajor) * Math.Pow(Math.Sin(angleMajor),2);
			double eraa = arcMajor * arcMinor * Math.Sin(2*angleMajor);
			double erba = eraa*(Math.Pow(ScaleFacX,2) - Math.Pow(ScaleFacY,2));
			double erbb = XX * Math.Pow(ScaleFacX,2) + YY * Math.Pow(ScaleFacY,2);

			double angleMajorNew;
			// When both terms are zero, any parameter is an extreme and erba/erbb would be NaN, so
			// 0 is used. A zero erbb alone gives ±infinity, which Atan maps to ±π/2.
			if( erba == 0 && erbb == 0 )
			   angleMajorNew = 0.0;
			else
			   angleMajorNew = Math.Atan(erba/erbb)/2;

			// The new major vector is the old parametric point at angleMajorNew, scaled per axis.
			// The new minor vector is the point a quarter turn further on, and their lengths give
			// the new ratio.
			double newMajorX = (arcMajor*Math.Cos(angleMajorNew)*Math.Cos(angleMajor) - arcMinor*Math.Sin(angleMajorNew)*Math.Sin(angleMajor)) *ScaleFacX;
			double newMajorY = (arcMajor*Math.Cos(angleMajorNew)*Math.Sin(angleMajor) + arcMinor*Math.Sin(angleMajorNew)*Math.Cos(angleMajor)) *ScaleFacY;
			double newMajorLength = Math.Sqrt(newMajorX*newMajorX + newMajorY*newMajorY);

			double newMinorX = (arcMajor*Math.Cos(angleMajorNew+Math.PI/2)*Math.Cos(angleMajor) - arcMinor*Math.Sin(angleMajorNew+Math.PI/2)*Math.Sin(angleMajor)) *ScaleFacX;
			double newMinorY = (arcMajor*Math.Cos(angleMajorNew+Math.PI/2)*Math.Sin(angleMajor) + arcMinor*Math.Sin(angleMajorNew+Math.PI/2)*Math.Cos(angleMajor)) *ScaleFacY;
			double newMinorLength = Math.Sqrt(newMinorX*newMinorX + newMinorY*newMinorY);

			centerPt.SetNewScaleFac(ScaleFacX,ScaleFacY);

			// Example: a circle of radius 2 along X scaled by (2,1) gives erba 0 and erbb −12, so
			// angleMajorNew is 0. The major vector becomes (4,0) and the minor vector (0,2), so
			// the ratio is 0.5 and the angles are unchanged.
			minorByMajor = newMinorLength/newMajorLength;
			// A negative factor ratio mirrors the shape and would reverse the sweep. The arc is
			// rebuilt by reflecting and swapping the angles so it still runs counter-clockwise:
			// start π/6, end π/2 becomes start 3π/2 + shift, end 11π/6 + shift.
			if( (ScaleFacY / ScaleFacX) < 0)
			{
				double temp = this.startAngle;
				startAngle = (Math.PI * 2) - this.endAngle + angleMajorNew;
				endAngle =  (Math.PI * 2) - temp + angleMajorNew;
			}
			else
			{
				endAngle = endAngle - angleMajorNew;
				startAngle = startAngle - angleMajorNew;
			}
			majorAxisEndPt.X = newMajorX;
			majorAxisEndPt.Y = newMajorY;
		}//setNewScale

		public override void SetNewAngle(double angle)
		{
			centerPt.SetNewAngle(angle);
			majorAxisEndPt.SetNewAngle(angle);
		}

		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt,LORDERIAPointEx entityUpperRightPt)
		{
			double arcEndPointX = EndMajorPoint.X;
			double arcEndPointY = EndMajorPoint.Y;
			// endTheta holds the major axis direction, not an arc angle. a and b are the
			// semi-major and semi-minor lengths.
			double endTheta = Math.Atan2(arcEndPointY,arcEndPointX);  
			double a = (Math.Sqrt(arcEndPointX * arcEndPointX + arcEndPointY * arcEndPointY)) ;
			double b = RatioMinorMajor * a;

			double stTheta = StartParam;
			double endTheta1 = EndParam;
			stTheta = (stTheta + (2 * Math.PI)) % (2 * Math.PI);
			endTheta1 = (endTheta1 + (2 * Math.PI)) % (2 * Math.PI);
			//0 then 2PI
			if( (float)(endTheta1 % (2 * Math.PI)) == 0.000000 || (float)(endTheta1 % (2 * Math.PI)) == (float)(2 * Math.PI) )
			{
				endTheta1 = 2 * Math.PI;
			}
			else
			{
				stTheta = (stTheta + (2 * Math.PI)) % (2 * Math.PI);
				endTheta1 = (endTheta1 + (2 * Math.PI)) % (2 * Math.PI);
			}
			//min and max from st and end points

			double sx = centerPt.X + (a * Math.Cos(stTheta) * Math.Cos(endTheta)) -
															(RatioMinorMajor * a * Math.Sin(stTheta) * Math.Sin(endTheta));
			double sy = centerPt.Y + (a * Math.Cos(stTheta) * Math.Sin(endTheta)) + 
															(RatioMinorMajor * a * Math.Sin(stTheta) * Math.Cos(endTheta));
			double ex = centerPt.X + (a * Math.Cos(endTheta1) * Math.Cos(endTheta)) -
															(RatioMinorMajor * a * Math.Sin(endTheta1) * Math.Sin(endTheta));
			double ey = centerPt.Y + (a * Math.Cos(endTheta1) * Math.Sin(endTheta)) + 
															(RatioMinorMajor * a * Math.Sin(endTheta1) * Math.Cos(endTheta));

			// The box starts from the two arc endpoints and is widened only by axis extremes that
			// fall inside the sweep.
			entityLowerLeftPt.X = Math.Min(sx,ex);
			entityLowerLeftPt.Y = Math.Min(sy,ey);	
			entityUpperRightPt.X  = Math.Max(sx,ex);
			entityUpperRightPt.Y = Math.Max(sy,ey);		

			// This is the parameter where the rotated ellipse has a horizontal tangent, which
			// gives a Y extreme. Adding 3π and reducing mod 2π gives the opposite parameter, π
			// away, which is the other Y extreme.
			double tbNeg = Math.Atan2((b * Math.Cos(endTheta)),(a * Math.Sin(endTheta)));
			tbNeg = (tbNeg + (2 * Math.PI)) % (2 * Math.PI);
			double trialEx,trialEy;

			//check to see if extent needs to be updated
			if(IsAngleOnEllipticalArc(tbNeg,stTheta,endTheta1))
			{
				//calc y, update y
				trialEy = centerPt.Y + (a * Math.Cos(tbNeg) * Math.Sin(endTheta)) + 
											(RatioMinorMajor * a * Math.Sin(tbNeg) * Math.Cos(endTheta));
				entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y,trialEy);
				entityUpperRightPt.Y  = Math.Max(entityUpperRightPt.Y,trialEy);
			}
			tbNeg = (tbNeg + 3*Math.PI) % (2 * Math.PI);
			if(IsAngleOnEllipticalArc(tbNeg,stTheta,endTheta1 ))
			{
				//calc y, update y
				trialEy = centerPt.Y + (a * Math.Cos(tbNeg) * Math.Sin(endTheta)) + 
											(RatioMinorMajor * a * Math.Sin(tbNeg) * Math.Cos(endTheta));
				entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y,trialEy);
				entityUpperRightPt.Y  = Math.Max(entityUpperRightPt.Y,trialEy);
			}
			// This is the parameter where the tangent is vertical, which gives an X extreme. Again
			// the opposite parameter is tested second.
			tbNeg = Math.Atan2(-(b * Math.Sin(endTheta)),(a * Math.Cos(endTheta)));
			tbNeg = (tbNeg + (2 * Math.PI)) % (2 * Math.PI);

			if(IsAngleOnEllipticalArc(tbNeg,stTheta,endTheta1 ))
			{
				//calc x, update x
				trialEx = centerPt.X + (a * Math.Cos(tbNeg) * Math.Cos(endTheta)) -
													(RatioMinorMajor * a * Math.Sin(tbNeg) * Math.Sin(endTheta));
				entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X,trialEx);
				entityUpperRightPt.X  = Math.Max(entityUpperRightPt.X,trialEx);
			}
			tbNeg = (tbNeg + 3*Math.PI) % (2 * Math.PI);

			if(IsAngleOnEllipticalArc(tbNeg,stTheta,endTheta1 ))
			{		
			   //calc x, update x
				trialEx = centerPt.X + (a * Math.Cos(tbNeg) * Math.Cos(endTheta)) -
													(RatioMinorMajor * a * Math.Sin(tbNeg) * Math.Sin(endTheta));
				entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X,trialEx);
				entityUpperRightPt.X  = Math.Max(entityUpperRightPt.X,trialEx);
			}
			
			return true;
		}//FindExtents()

		/// <summary>
		/// Same bounds test as the circle version, but with no full-circle shortcut. Equal start
		/// and end match only theta equal to both, which is why FindExtents turns a full sweep into
		/// 0 to 2π.
		/// </summary>
		private bool IsAngleOnEllipticalArc(double theta,double stTheta,double endTheta)
		{
			//check to see if theta is bounded by start and end angles
			//counter clockwise start->end
			bool flag = false;
			if(stTheta > endTheta)
			{
				if(theta >= stTheta || theta <= endTheta)
				{
					flag = true;
				}
			}
			else
			{
				if((theta - stTheta) * (theta - endTheta) <= 0)
				{
					flag = true;
				}
			}
			return flag;
		}

		public override ArrayList ADDProximityPoint(ArrayList proximityList)
		{
			// The centre is added by reference, followed by two new points at the start and end
			// parameters, using the same rotated parametric form as FindExtents.
			proximityList.Add(centerPt);      

			double arcMajor = Math.Abs(Math.Sqrt(Math.Pow(EndMajorPoint.X,2) + Math.Pow(EndMajorPoint.Y,2)));
			double arcMinor = arcMajor * RatioMinorMajor;        
			// Folding the axis angle into [0, 2π) does not change its sine or cosine, so the
			// computed points are the same either way.
			double angleMajor = 2 * Math.PI + Math.Atan2(EndMajorPoint.Y,EndMajorPoint.X);
			angleMajor = angleMajor % (2 * Math.PI);
			double angleMajor1 = StartParam;                            
			double angleMajor2 = EndParam;                               
        
			double delX1 = arcMajor * Math.Cos(angleMajor1) * Math.Cos(angleMajor) - 
				arcMinor * Math.Sin(angleMajor1) * Math.Sin(angleMajor);
			double delY1 = arcMajor * Math.Cos(angleMajor1) * Math.Sin(angleMajor) + 
				arcMinor * Math.Sin(angleMajor1) * Math.Cos(angleMajor);
			double delX2 = arcMajor * Math.Cos(angleMajor2) * Math.Cos(angleMajor) - 
				arcMinor * Math.Sin(angleMajor2) * Math.Sin(angleMajor);
			double delY2 = arcMajor * Math.Cos(angleMajor2) * Math.Sin(angleMajor) + 
				arcMinor * Math.Sin(angleMajor2) * Math.Cos(angleMajor);

			LORDERIAPointEx newPoint1 = new LORDERIAPointEx(centerPt.X + delX1,centerPt.Y + delY1);
			LORDERIAPointEx newPoint2 = new LORDERIAPointEx(centerPt.X + delX2,centerPt.Y + delY2);
			proximityList.Add(newPoint1);
			proximityList.Add(newPoint2);

			return proximityList;
		}

		// because I'm inherited from ISerializable
		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]  
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info,context);
			// These keys must match the names read back in the deserialization constructor.
			info.AddValue("ellipseCenter", centerPt);
			info.AddValue("ellipseEndAngle", endAngle);
			info.AddValue("ellipseMajor", majorAxisEndPt);
			info.AddValue("ellipseMinorbyMajor", minorByMajor);
			info.AddValue("ellipseStartAngle", startAngle);
		}

		//This serialisation constructor is called when the object
		// is being deserialized. The constructor is called only after sufficient
		// information has been deserialized 
		protected LORDERIAEllipse(SerializationInfo info, StreamingContext context) :
			base(info, context) 
		{
			// The ellipse fields are read only for files at or after FirstModifiedVersion. For
			// older files they keep their defaults: null points and zero angles and ratio.
			if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion) {
				centerPt = (LORDERIAPointEx)info.GetValue("ellipseCenter", typeof(LORDERIAPointEx));
				endAngle = info.GetDouble("ellipseEndAngle");
				majorAxisEndPt = (LORDERIAPointEx)info.GetValue("ellipseMajor", typeof(LORDERIAPointEx));
				minorByMajor = info.GetDouble("ellipseMinorbyMajor");
				startAngle  = info.GetDouble("ellipseStartAngle");
			}
		}
	}//class
}//namespace
