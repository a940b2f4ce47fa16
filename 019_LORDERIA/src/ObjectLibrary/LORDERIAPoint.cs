/*
 * Point entity whose only data of its own is a location, and it passes moving, scaling and
 * rotating on to that location object. Clone copies the base entity fields and takes a clone of
 * the location rather than the same reference. Serialization stores the location under
 * "locationPoint" after the base data.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace LORDERIA.ObjectLibrary
{
	[Serializable]
	public class LORDERIAPoint:LORDERIAEntity
	{
		private LORDERIAPointEx locationPt;

		public LORDERIAPointEx PointLoc
		{
			get
			{
				return locationPt;
			}
			set
			{	
				locationPt=value;
			}
		}

		public LORDERIAPoint():base()
		{
			entityType = EN_EntityType.POINT;
			// The transform overrides call straight into locationPt, so a new point needs a
			// location object in place before any of them runs.
			locationPt = new LORDERIAPointEx();
		}

		public override object Clone()
		{
			LORDERIAPoint newObject = new LORDERIAPoint();
			base.CopyEntityFields(newObject);
			newObject.PointLoc = (LORDERIAPointEx)this.PointLoc.Clone();
			return newObject;
		}

		public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
		{			
			locationPt.SetNewPos(BasePos,InsertPos);					
		}

		public override void SetNewScaleFac(double ScaleFacX,double ScaleFacY)
		{	
			locationPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
		}

		public override void SetNewAngle(double angle)
		{	
			locationPt.SetNewAngle(angle);
			
		}

		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
			public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info,context);
			info.AddValue("locationPoint",this.locationPt);
		
		}
		protected LORDERIAPoint(SerializationInfo info, StreamingContext context) : base(info,context)
		{ 
			if(LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				// Only files at or past the first modified version carry "locationPoint"; older
				// files get a default location in the else branch below.
				locationPt = (LORDERIAPointEx)info.GetValue("locationPoint",typeof(LORDERIAPointEx));
				
			}
			else
			{
				locationPt = new LORDERIAPointEx();
			}
		
		}

	}	

}
