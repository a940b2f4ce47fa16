/*
 * Models a circle as a full ellipse with a minor-to-major ratio of 1 and a sweep from 0 to 2π, its
 * radius being the length of the major-axis end vector. Unequal scaling turns its type into an
 * elliptical arc, after which FindExtents hands its work to the ellipse base.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using LORDERIA.ObjectLibrary;




namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Summary description for LORDERIACircle.
	/// </summary>
	/// 
	[Serializable()]
	public class LORDERIACircle:LORDERIAEllipse
	{
		//circle is actually a X-ellipse
		
		public double Radius
		{
			get
			{
				// Length of the major-axis end vector, so (3, 4) gives 5.
				return Math.Sqrt(Math.Pow(majorAxisEndPt.X,2)+Math.Pow(majorAxisEndPt.Y,2));
			}
			set
			{
				// Keeps the vector's direction and rescales its length: end (3, 4) set to 10
				// becomes (6, 8).
				double angle = Math.Atan2(majorAxisEndPt.Y,majorAxisEndPt.X);
				majorAxisEndPt.X = value*Math.Cos(angle);
				majorAxisEndPt.Y = value*Math.Sin(angle);
			}
		}

		public LORDERIACircle()
		{
			entityType = EN_EntityType.CIRCLE;
			minorByMajor = 1.0;
			startAngle = 0;
			endAngle = 2*Math.PI;
		}
		public override object Clone()
		{
			LORDERIACircle circle = new LORDERIACircle();
			CopyEntityFields(circle);

			circle.entityType = entityType;

			circle.majorAxisEndPt = (LORDERIAPointEx) majorAxisEndPt.Clone();
			circle.centerPt = (LORDERIAPointEx) centerPt.Clone();
			circle.minorByMajor = minorByMajor;

			return circle;
		}

		public override void SetNewScaleFac(double ScaleFacX,double ScaleFacY)
		{
			//if ScaleFacX , scaleFacY uneven then create ellipse
			//else centerpoint,major axis set new scalefac
			if(ScaleFacX!=ScaleFacY)
			{
				// Unequal factors would distort the circle, so the type changes before the ellipse
				// scaling runs.
				entityType = EN_EntityType.ELLIPTICALARC;
				base.SetNewScaleFac(ScaleFacX,ScaleFacY);
			}
			else
			{
				// Equal factors scale center and axis end alike, so the ratio stays 1.
				centerPt.SetNewScaleFac(ScaleFacX,ScaleFacY);
				majorAxisEndPt.SetNewScaleFac(ScaleFacX,ScaleFacY);
			}

		}

		public override void  SetNewAngle(double angle)
		{
			// set major axis x and y with reference to angle
			if(entityType == EN_EntityType.ARC)
			{
				// Only the ARC type rotates just the center; other types use the ellipse rotation.
				centerPt.SetNewAngle(angle);
			}
			else
                base.SetNewAngle(angle);
		}
		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt,LORDERIAPointEx entityUpperRightPt)
		{
			if(entityType == EN_EntityType.CIRCLE)
			{
				// Box of half-width Radius around the center: center (2, 1) and radius 3 give (-1,
				// -2) to (5, 4).
				entityLowerLeftPt.X = centerPt.X - Radius;
				entityLowerLeftPt.Y = centerPt.Y - Radius;

				entityUpperRightPt.X = centerPt.X + Radius;
				entityUpperRightPt.Y = centerPt.Y + Radius;
			}
			else
			{
				base.FindExtents(entityLowerLeftPt,entityUpperRightPt);
			}
			return true;
		}

		public override ArrayList ADDProximityPoint(ArrayList proximityList)
		{
			LORDERIAPointEx pt = this.centerPt;
			proximityList.Add(pt);
			
			// Center first, then the bottom, right, top and left points on the circle.
			proximityList.Add(new LORDERIAPointEx(pt.X,pt.Y - Radius));
			proximityList.Add(new LORDERIAPointEx(pt.X + Radius,pt.Y));
			proximityList.Add(new LORDERIAPointEx(pt.X,pt.Y + Radius));
			proximityList.Add(new LORDERIAPointEx(pt.X - Radius,pt.Y));

			return proximityList;
		}
		


		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
            base.GetObjectData(info, context);
		}

        #region ISerializable Members
        protected LORDERIACircle(SerializationInfo info, StreamingContext context) : base(info,context)
        {
            double lastVersion = LORDERIAVersion.CurrentFileVersion;

            double thisVersion = LORDERIAVersion.FirstModifiedVersion;
        }
       

	    #endregion
   }

}
