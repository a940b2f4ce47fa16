/*
 * Models a circular arc as an ellipse whose minor/major ratio is 1 and whose radius is held in the
 * X of the major-axis vector, with Y kept at 0. The inherited ellipse logic is reused by branching
 * on entityType. Once a non-uniform scale turns the entity into ELLIPTICALARC, the rotation and
 * extent methods take the base ellipse path instead of the circle shortcuts. Proximity points add
 * the centre and the two arc endpoints.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace LORDERIA.ObjectLibrary
{
	[Serializable]
	public class LORDERIAArc :LORDERIAEllipse
	{
		/// <summary>
		/// Radius is only valid while the major vector lies along +X, which SetNewAngle restores
		/// after each rotation.
		/// </summary>
		public double Radius { get { return majorAxisEndPt.X; } set { majorAxisEndPt.X = value; } }

		public LORDERIAArc() : base()
		{
			this.entityType = EN_EntityType.ARC;
			this.minorByMajor = 1.0;
		}

		public override Object Clone()
		{
			LORDERIAArc cloneArc = new LORDERIAArc();
			CopyEntityFields(cloneArc);
			
			cloneArc.entityType = this.entityType;
			cloneArc.centerPt = (LORDERIAPointEx)this.centerPt.Clone();
			cloneArc.majorAxisEndPt = (LORDERIAPointEx)this.majorAxisEndPt.Clone();
			cloneArc.minorByMajor = this.minorByMajor;
			cloneArc.startAngle = this.startAngle;
			cloneArc.endAngle = this.endAngle;
			cloneArc.Direction = this.Direction;

			return cloneArc;
		}

		/// <summary>
		/// Unequal factors cannot keep a circle round, so the entity becomes an elliptical arc and
		/// the ellipse math recomputes axes and angles. Equal factors only scale the centre and the
		/// radius vector, and the start and end angles are left as they are.
		/// </summary>
		public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
		{
			if(ScaleFacX != ScaleFacY) 
			{
				this.entityType = EN_EntityType.ELLIPTICALARC;	//up cast
				base.SetNewScaleFac(ScaleFacX,ScaleFacY);
			} 
			else
			{
				this.centerPt.SetNewScaleFac(ScaleFacX,ScaleFacY);
				this.majorAxisEndPt.SetNewScaleFac(ScaleFacX,ScaleFacY);
			}
		}


		/// <summary>
		/// The radius length is measured before rotating. The direction the rotated major vector
		/// takes is then added to both angles, and the vector is reset to (radius, 0). Example: if
		/// the rotation turns (5,0) into (0,5), Atan2 gives π/2, both angles grow by π/2, and the
		/// vector returns to (5,0).
		/// </summary>
		public override void SetNewAngle(double angle)
		{
			if (this.entityType == EN_EntityType.ARC) 
		    {
			    this.centerPt.SetNewAngle(angle);
				//save major axis as radius
				double radius = Math.Sqrt(this.majorAxisEndPt.X * this.majorAxisEndPt.X + this.majorAxisEndPt.Y * this.majorAxisEndPt.Y);
				this.majorAxisEndPt.SetNewAngle(angle);
				this.startAngle = this.startAngle + Math.Atan2(this.majorAxisEndPt.Y,this.majorAxisEndPt.X);
				this.endAngle = this.endAngle + Math.Atan2(this.majorAxisEndPt.Y,this.majorAxisEndPt.X);
				this.majorAxisEndPt.X = radius;
				this.majorAxisEndPt.Y = 0.0;
			} 
			else
				base.SetNewAngle(angle);
		}


		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt,LORDERIAPointEx entityUpperRightPt)
		{
			if(this.EntityType == EN_EntityType.ARC)
			{
				double stTheta = this.StartParam;
				double endTheta = this.EndParam;
				//0 then 2PI
				if(endTheta != 0 && endTheta % (2 * Math.PI) == 0)
				{
					endTheta = (2 * Math.PI);
				}
				else
				{
					stTheta = (stTheta + (2 * Math.PI)) % (2 * Math.PI);
					endTheta = (endTheta + (2 * Math.PI)) % (2 * Math.PI);
				}

				//bottom and top sides
				double bottomAngle = 3*Math.PI/2;
				double y1 = this.CenterPoint.Y + this.Radius * Math.Sin(stTheta);
				double y2 = this.CenterPoint.Y + this.Radius * Math.Sin(endTheta);
				entityLowerLeftPt.Y = Math.Min(y1,y2);
				double testy;
				// The box starts from the two endpoints and grows only when a compass point lies
				// on the arc. Example: start 0, end π/2 gives endpoints (cx+r, cy) and (cx, cy+r).
				// Top (π/2) and right (0) are on the arc, but bottom and left are not, so the box
				// is [cx, cx+r] × [cy, cy+r].
				if(IsAngleOnTheArc(bottomAngle,stTheta,endTheta))
				{
					//this is our min y
					testy = this.CenterPoint.Y + this.Radius * Math.Sin(bottomAngle);
					entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y,testy);
				}
				double topAngle = Math.PI/2;
				entityUpperRightPt.Y = Math.Max(y1,y2);
				if(IsAngleOnTheArc(topAngle,stTheta,endTheta))
				{
					//this is our max y
					testy = this.CenterPoint.Y + this.Radius * Math.Sin(topAngle);
					entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y,testy);
				}

				//left and right sides
				double leftAngle = Math.PI;
				double x1 = this.CenterPoint.X + this.Radius * Math.Cos(stTheta);
				double x2 = this.CenterPoint.X + this.Radius * Math.Cos(endTheta);
				entityLowerLeftPt.X = Math.Min(x1,x2);
				double testx;
				if(IsAngleOnTheArc(leftAngle,stTheta,endTheta))
				{
					//this is our min x
					testx = this.CenterPoint.X + this.Radius * Math.Cos(leftAngle);
					entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X,testx);
				}
				double rightAngle = 0;
				entityUpperRightPt.X = Math.Max(x1,x2);
				if(IsAngleOnTheArc(rightAngle,stTheta,endTheta))
				{
					//this is our max x
					testx = this.CenterPoint.X + this.Radius * Math.Cos(rightAngle);
					entityUpperRightPt.X = Math.Max(entityUpperRightPt.X,testx);
				}
			}//arc
			else
			{
				base.FindExtents(entityLowerLeftPt,entityUpperRightPt);
			}
			return true;
		}

		/// <summary>
		/// Start and end within 0.0001 count as a full circle, so every angle is on it. When start
		/// exceeds end the sweep wraps through 0, so theta matches if it is past the start or
		/// before the end. Otherwise the product of the differences is ≤ 0 only when theta lies
		/// between them, endpoints included.
		/// </summary>
		private bool IsAngleOnTheArc(double theta,double startTheta,double endTheta)
		{
			//check to see if theta is bounded by start and end angles
			//counter clockwise start->end
			bool flag = false;
			if(LORDERIAUtility.DoubleEQ(startTheta,endTheta,0.0001))
			{
				flag = true;
				return flag;
			}
			if(startTheta > endTheta)
			{
				if(theta >= startTheta || theta <= endTheta)
				{
					flag = true;
				}
			}
			else
			{
				if((theta - startTheta) * (theta - endTheta) <= 0)
				{
					flag = true;
				}
			}
			return flag;
		}

		public override ArrayList ADDProximityPoint(ArrayList proximityList)
		{
			// The centre is added as the entity's own point object. The two endpoints are new
			// points computed from the radius and the absolute start and end angles.
			proximityList.Add(this.centerPt);

			double StartX = this.centerPt.X + this.Radius * Math.Cos(this.startAngle);
			double StartY = this.centerPt.Y + this.Radius * Math.Sin(this.startAngle);
			LORDERIAPointEx newPointSt = new LORDERIAPointEx(StartX,StartY);
			
			double endX = this.centerPt.X + this.Radius * Math.Cos(this.endAngle);
			double endY = this.centerPt.Y + this.Radius * Math.Sin(this.endAngle);
			LORDERIAPointEx newPointEnd = new LORDERIAPointEx(endX,endY);
			proximityList.Add(newPointSt);
			proximityList.Add(newPointEnd);
			return proximityList;
		}

		// because I'm inherited from ISerializable
		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]  
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// An arc writes no fields of its own, because its radius lives in the inherited
			// major-axis point.
			base.GetObjectData(info,context);
		}

		//This serialisation constructor is called when the object
		// is being deserialized. The constructor is called only after sufficient
		// information has been deserialized 
		protected LORDERIAArc(SerializationInfo info, StreamingContext context) : base(info, context) 
		{
		}
	} //Class
} //Namespace
