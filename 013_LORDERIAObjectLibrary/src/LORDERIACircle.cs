/*
 * A circle modeled as a full ellipse: minor-to-major ratio 1, angles from 0 to 2π, and a radius
 * equal to the length of the major-axis end vector. It adds snap points at the center and the four
 * compass points and computes a square bounding box. On unequal scaling it changes its entity type
 * to ELLIPTICALARC and hands scaling to LORDERIAEllipse.
 */
using System; 
using CGlobalDataManager;
using System.Runtime.Serialization;
using System.Collections;
using System.ComponentModel;

namespace LORDERIA.ObjectLibrary
{

	[Serializable()]
	public class LORDERIACircle:LORDERIAEllipse
	{
		public LORDERIACircle()
		{
			entityType		 = EN_EntityType.CIRCLE;
			this.minorByMajor= 1.0;
			this.startAngle  = 0.0;
			this.endAngle    = 2*Math.PI;
		}

		protected LORDERIACircle(SerializationInfo info, StreamingContext context) : base (info, context)
		{
			
		}

		/// <summary>
		/// Appends five points to the caller's list and returns that same list: the center, then
		/// the points one radius below, right, above and left. The center object itself is added,
		/// not a copy.
		/// </summary>
		public override ArrayList ADDProximityPoint(ArrayList proximityList)
		{
			LORDERIAPointEx et = this.centerPt;
			proximityList.Add(et);
			proximityList.Add(new LORDERIAPointEx(et.X, et.Y - this.Radius));
			proximityList.Add(new LORDERIAPointEx(et.X + this.Radius, et.Y));
			proximityList.Add(new LORDERIAPointEx(et.X, et.Y + this.Radius));
			proximityList.Add(new LORDERIAPointEx(et.X - this.Radius, et.Y));

			return proximityList;
		}
		public override object Clone()
		{
			LORDERIACircle newLorderiaCircle = new LORDERIACircle();
			this.CopyEntityFields(newLorderiaCircle);
			// The entity type is copied so a circle that became an ELLIPTICALARC stays one in the
			// clone. Start and end angles keep the constructor's 0 and 2π.
			newLorderiaCircle.entityType		= this.entityType;
			newLorderiaCircle.majorAxisEndPt = (LORDERIAPointEx)majorAxisEndPt.Clone();
			newLorderiaCircle.centerPt		= (LORDERIAPointEx)centerPt.Clone();
			newLorderiaCircle.minorByMajor	= this.minorByMajor;
			return newLorderiaCircle;
		}

		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
		{
			// The square box center ± radius is used only while the type is CIRCLE. For example,
			// center (2, 3) with radius 1 gives (1, 2) to (3, 4). Other types use the ellipse
			// extents, and the method returns true either way.
			if(entityType == EN_EntityType.CIRCLE) 
			{
				entityLowerLeftPt.X		= this.centerPt.X-Radius;
				entityLowerLeftPt.Y		= this.centerPt.Y-Radius;
				entityUpperRightPt.X	= this.centerPt.X+Radius;
				entityUpperRightPt.Y	= this.centerPt.Y+Radius;
			}
			else
			{
				base.FindExtents(entityLowerLeftPt,entityUpperRightPt);
			}
			return true;
		}

		public override void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			base.GetObjectData (info, context);
		}

		/// <summary>
		/// For the ARC type only the center point is rotated. All other types rotate through the
		/// ellipse code.
		/// </summary>
		public override void SetNewAngle(double angle)
		{	
			if(entityType == EN_EntityType.ARC)
				this.centerPt.SetNewAngle(angle);
			else
				base.SetNewAngle(angle);
		}

		public override void SetNewScaleFac(double ScaleFacX,double ScaleFacY)
		{
		
			// Unequal factors first retype the entity, then let the ellipse scale it. Equal
			// factors scale only the center and majorAxisEndPt, keeping the CIRCLE type.
			if(ScaleFacX != ScaleFacY) 
			{
				entityType = EN_EntityType.ELLIPTICALARC;
				base.SetNewScaleFac(ScaleFacX,ScaleFacY);
			}
			else
			{
				this.centerPt.SetNewScaleFac(ScaleFacX,ScaleFacY);
				majorAxisEndPt.SetNewScaleFac(ScaleFacX,ScaleFacY);
			}
		}
		[ 
		DescriptionAttribute("radius"),
		CategoryAttribute("Circle")
		]
		public double Radius
		{
			get
			{
				// The radius is rounded to three decimals by formatting with "F3" and parsing the
				// text back. For example, a vector (1, 1) gives 1.414.
				string tr = Math.Sqrt(Math.Pow(majorAxisEndPt.X, 2) +Math.Pow(majorAxisEndPt.Y, 2)).ToString("F3");
				return Convert.ToDouble(tr);
            }
			set
			{
				// Only the length changes; the direction comes from Atan2. A zero vector gives
				// angle 0, so the axis is then laid along +X.
				double Angle = Math.Atan2(majorAxisEndPt.Y,majorAxisEndPt.X);
				majorAxisEndPt.X = value * Math.Cos(Angle);
				majorAxisEndPt.Y = value * Math.Sin(Angle);				
			}
		}
		[DescriptionAttribute("Center X"),
		CategoryAttribute("Circle"),
		]
		public double CenterX
		{
			get
			{
				// X and Y are reported rounded to three decimals but stored at full precision. Z
				// is returned unrounded.
				string tr = CenterPoint.X.ToString("F3");
				return Convert.ToDouble(tr);
			}
			set
			{
				this.CenterPoint.X = value;
			}	
		}
		[DescriptionAttribute("Center Y"),
		CategoryAttribute("Circle"),
		]
		public double CenterY
		{ 
			get
			{
				string tr = CenterPoint.Y.ToString("F3");
				return Convert.ToDouble(tr);
			}
			set
			{
				this.CenterPoint.Y = value;
			}
		}

		[DescriptionAttribute("Center Z"),
		CategoryAttribute("Circle"),
		]
		public double CenterZ
		{
			get
			{
				return CenterPoint.Z;
			}
			set
			{
				this.CenterPoint.Z = value;
			}
		}
	}
}
