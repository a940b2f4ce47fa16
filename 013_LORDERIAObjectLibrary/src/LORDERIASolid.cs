/*
 * Represents an entity with four LORDERIAPointEx corners. Clone, serialization, bounding box, and
 * the move, scale and rotate overrides each handle the four corners in turn in the same way.
 * GetObjectData and the deserialization constructor share four key names, and the read happens
 * only when the current file version is at least FirstModifiedVersion. Extrude rewrites the
 * corners' X and Y from the extrusion vector when ExtrudeChanged is set.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;



namespace LORDERIA.ObjectLibrary
{
	[Serializable()]
	public class LORDERIASolid : LORDERIAEntity
	{
		private LORDERIAPointEx				frstCornerPt;
		private LORDERIAPointEx				frthCornerPt;
		private LORDERIAPointEx				scndCornerPt;
		private LORDERIAPointEx				thrdCornerPt;


		public LORDERIASolid()
        {
            entityType = EN_EntityType.SOLID;
            frstCornerPt = new LORDERIAPointEx();
            scndCornerPt = new LORDERIAPointEx();            
            thrdCornerPt = new LORDERIAPointEx();
            frthCornerPt = new LORDERIAPointEx();        
        }

		#region Deserialization Constructor
		/// <summary>
		/// If the version check fails, the corners stay null, because the parameterless constructor
		/// does not run during deserialization.
		/// </summary>
		public LORDERIASolid(SerializationInfo	info, StreamingContext	context) : 
			base(info, context)
        {
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
			    frstCornerPt	= (LORDERIAPointEx)info.GetValue("frstCornerPt", typeof(LORDERIAPointEx));
				frthCornerPt	= (LORDERIAPointEx)info.GetValue("frthCornerPt", typeof(LORDERIAPointEx));
				scndCornerPt	= (LORDERIAPointEx)info.GetValue("scndCornerPt", typeof(LORDERIAPointEx));
				thrdCornerPt	= (LORDERIAPointEx)info.GetValue("thrdCornerPt", typeof(LORDERIAPointEx));				
			}
		}
		#endregion

		#region ICloneable Members

		public override object Clone()
		{
			LORDERIASolid		clonedEntity;

			clonedEntity = new LORDERIASolid();

			CopyEntityFields(clonedEntity);

			// Corners are cloned so the copy and the original can be moved independently.
			clonedEntity.frstCornerPt = (LORDERIAPointEx)frstCornerPt.Clone();
			clonedEntity.scndCornerPt = (LORDERIAPointEx)scndCornerPt.Clone();
			clonedEntity.thrdCornerPt = (LORDERIAPointEx)thrdCornerPt.Clone();
			clonedEntity.frthCornerPt = (LORDERIAPointEx)frthCornerPt.Clone();			
			
			return clonedEntity;
		}
	
		#endregion

		#region LORDERIAEntity Members
        /// <summary>
        /// Maps each corner through a basis built from the extrusion vector. The new X is
        /// -ocsY/cvXY·x − ocsX·ocsZ/cvXYZ·y + ocsX/Mag·z, and the new Y follows the same pattern; Z
        /// is not updated. Example: vector (1,0,0) turns corner (2,3,5) into X 5, Y 2, Z 5.
        /// ExtrudeChanged is read here but not cleared.
        /// </summary>
        public override void Extrude()
        {
            if (ExtrudeChanged == true)
            {
                double ocsX, ocsY, ocsZ;
                double cvXY, cvXYZ, Mag;
                ocsX = ExtrusionX;
                ocsY = ExtrusionY;
                ocsZ = ExtrusionZ;

                cvXY = Math.Sqrt(Math.Pow(ocsX, 2) + Math.Pow(ocsY, 2));
                // cvXYZ is the full vector length times its XY length. Example: for (3,0,4),
                // sqrt(25·9) = 15.
                cvXYZ = Math.Sqrt((Math.Pow(ocsX, 2) + Math.Pow(ocsY, 2) + Math.Pow(ocsZ, 2)) * (Math.Pow(ocsX, 2) + Math.Pow(ocsY, 2)));
                Mag = Math.Sqrt(Math.Pow(ocsX, 2) + Math.Pow(ocsY, 2) + Math.Pow(ocsZ, 2));

                // A vector along Z alone has zero XY length. The guard then leaves all corners
                // untouched instead of dividing by zero.
                if (cvXY != 0 && cvXYZ != 0 && Mag != 0)
                {
                    double newX, newY, newZ;
                    // Old coordinates are saved first because X is overwritten before Y is
                    // computed from the old X.
                    newX = frstCornerPt.X;
                    newY = frstCornerPt.Y;
                    newZ = frstCornerPt.Z;

                    frstCornerPt.X = (((-1) * ocsY / cvXY) * newX) - ((ocsX * ocsZ / cvXYZ) * newY) + ((ocsX / Mag) * newZ);
                    frstCornerPt.Y = ((ocsX / cvXY) * newX) - ((ocsY * ocsZ / cvXYZ) * newY) + ((ocsY / Mag) * newZ);

                    newX = scndCornerPt.X;
                    newY = scndCornerPt.Y;
                    newZ = scndCornerPt.Z;

                    scndCornerPt.X = (((-1) * ocsY / cvXY) * newX) - ((ocsX * ocsZ / cvXYZ) * newY) + ((ocsX / Mag) * newZ);
                    scndCornerPt.Y = ((ocsX / cvXY) * newX) - ((ocsY * ocsZ / cvXYZ) * newY) + ((ocsY / Mag) * newZ);

                    newX = thrdCornerPt.X;
                    newY = thrdCornerPt.Y;
                    newZ = thrdCornerPt.Z;

                    thrdCornerPt.X = (((-1) * ocsY / cvXY) * newX) - ((ocsX * ocsZ / cvXYZ) * newY) + ((ocsX / Mag) * newZ);
                    thrdCornerPt.Y = ((ocsX / cvXY) * newX) - ((ocsY * ocsZ / cvXYZ) * newY) + ((ocsY / Mag) * newZ);

                    newX = frthCornerPt.X;
                    newY = frthCornerPt.Y;
                    newZ = frthCornerPt.Z;

                    frthCornerPt.X = (((-1) * ocsY / cvXY) * newX) - ((ocsX * ocsZ / cvXYZ) * newY) + ((ocsX / Mag) * newZ);
                    frthCornerPt.Y = ((ocsX / cvXY) * newX) - ((ocsY * ocsZ / cvXYZ) * newY) + ((ocsY / Mag) * newZ);
                }
            }
        }
        /// <summary>
        /// The move, scale and rotate overrides act through these properties, so a corner replaced
        /// by a setter is the one they change.
        /// </summary>
        public LORDERIAPointEx FirstCorner
        {
            get
            {
                return frstCornerPt;
            }
            set
            {
                frstCornerPt = value;
            }
        }

        public LORDERIAPointEx FourthCorner
        {
            get
            {
                return frthCornerPt;
            }
            set
            {
                frthCornerPt = value;
            }
        }

        public LORDERIAPointEx SecondCorner
		{
			get
			{
				return scndCornerPt;
			}
			set
			{
				scndCornerPt = value;
			}
		}

        public LORDERIAPointEx ThirdCorner
        {
            get
            {
                return thrdCornerPt;
            }
            set
            {
                thrdCornerPt = value;
            }
        }


		/// <summary>
		/// Starts both output points at the first corner, then widens them with each other corner;
		/// only X and Y of the passed points are written. Example: corners (0,0), (4,1), (2,5) and
		/// (-1,3) give (-1,0) and (4,5). Always returns true.
		/// </summary>
		public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
		{
			entityLowerLeftPt.X = frstCornerPt.X;
			entityLowerLeftPt.Y = frstCornerPt.Y;
			entityUpperRightPt.X = frstCornerPt.X;
			entityUpperRightPt.Y = frstCornerPt.Y;

			entityLowerLeftPt.X  = Math.Min(entityLowerLeftPt.X, scndCornerPt.X);
			entityLowerLeftPt.Y  = Math.Min(entityLowerLeftPt.Y, scndCornerPt.Y);
			entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, scndCornerPt.X);
			entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, scndCornerPt.Y);

			entityLowerLeftPt.X  = Math.Min(entityLowerLeftPt.X, thrdCornerPt.X);
			entityLowerLeftPt.Y  = Math.Min(entityLowerLeftPt.Y, thrdCornerPt.Y);
			entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, thrdCornerPt.X);
			entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, thrdCornerPt.Y);

			entityLowerLeftPt.X  = Math.Min(entityLowerLeftPt.X, frthCornerPt.X);
			entityLowerLeftPt.Y  = Math.Min(entityLowerLeftPt.Y, frthCornerPt.Y);
			entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, frthCornerPt.X);
			entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, frthCornerPt.Y);

			return true;
		}
		#endregion


		#region ISerializable Members

		/// <summary>
		/// Key names must match those read by the deserialization constructor.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);

			info.AddValue("frstCornerPt", frstCornerPt);			
			info.AddValue("frthCornerPt", frthCornerPt);			
			info.AddValue("scndCornerPt", scndCornerPt);			
			info.AddValue("thrdCornerPt", thrdCornerPt);
		}
		#endregion

		/// <summary>
		/// Passes the same arguments to each corner's own method, so all four corners get an
		/// identical transform.
		/// </summary>
		public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
		{
            FirstCorner.SetNewPos(BasePos, InsertPos);
            SecondCorner.SetNewPos(BasePos, InsertPos);
            ThirdCorner.SetNewPos(BasePos, InsertPos);
            FourthCorner.SetNewPos(BasePos, InsertPos);
		}

		public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
		{
            FirstCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
            SecondCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
            ThirdCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
            FourthCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
		}

		public override void SetNewAngle(double angle)
		{
            FirstCorner.SetNewAngle(angle);
            SecondCorner.SetNewAngle(angle);
            ThirdCorner.SetNewAngle(angle);
            FourthCorner.SetNewAngle(angle);
		}
	}
}
