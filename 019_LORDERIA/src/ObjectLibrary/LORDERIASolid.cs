/*
 * Models a four-cornered entity whose corners are separate LORDERIAPointEx objects owned by it.
 * Move, scale and rotate requests are forwarded to each of the four corners. Extrude maps the
 * corners out of the frame defined by the extrusion vector, and FindExtents reports the 2D
 * bounding box of the corners. Clone gives the copy its own corner objects, and serialization
 * writes the four corners under named keys after the base entity's fields.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
		[Serializable]
		public class LORDERIASolid : LORDERIAEntity
		{

			//	First Corner 
			// **********************************************************************************
			private LORDERIAPointEx frstCornerPt;
			public LORDERIAPointEx FirstCorner
			{
				get { return frstCornerPt; }
				set { frstCornerPt = value; }
			}
			//	Second Corner 
			// **********************************************************************************
			private LORDERIAPointEx scndCornerPt;
			public LORDERIAPointEx SecondCorner
			{
				get { return scndCornerPt; }
				set { scndCornerPt = value; }
			}
			//	Third Corner 
			// **********************************************************************************
			private LORDERIAPointEx thrdCornerPt;
			public LORDERIAPointEx ThirdCorner
			{
				get { return thrdCornerPt; }
				set { thrdCornerPt = value; }
			}
			//	Fourth Corner 
			// **********************************************************************************
			private LORDERIAPointEx frthCornerPt;
			public LORDERIAPointEx FourthCorner
			{
				get { return frthCornerPt; }
				set { frthCornerPt = value; }
			}
			/// <summary>
			/// Each corner gets its own point object at the origin, so a change to one corner never
			/// shows up in another.
			/// </summary>
			public LORDERIASolid()
			{
				entityType = EN_EntityType.SOLID;
				frstCornerPt = new LORDERIAPointEx();
				scndCornerPt = new LORDERIAPointEx();
				thrdCornerPt = new LORDERIAPointEx();
				frthCornerPt = new LORDERIAPointEx();
			}

		
			// **********************************************************************************
		    public override object Clone()
		    {
		        LORDERIASolid ety = new LORDERIASolid();
		        // CopyEntityFields fills the base-class fields of the new solid first; each corner
		        // is then cloned so the copy owns its points.
		        this.CopyEntityFields(ety);
		        ety.frstCornerPt = ((LORDERIAPointEx) (frstCornerPt.Clone()));
		        ety.scndCornerPt = ((LORDERIAPointEx) (scndCornerPt.Clone()));
		        ety.thrdCornerPt = ((LORDERIAPointEx) (thrdCornerPt.Clone()));
		        ety.frthCornerPt = ((LORDERIAPointEx) (frthCornerPt.Clone()));
		        return ety;
		    }

	    public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
	    {
	        // All four corners move by the same offset, so the shape of the solid is kept.
	        this.FirstCorner.SetNewPos(BasePos, InsertPos);
	        this.SecondCorner.SetNewPos(BasePos, InsertPos);
	        this.ThirdCorner.SetNewPos(BasePos, InsertPos);
	        this.frthCornerPt.SetNewPos(BasePos, InsertPos);
	    }
	    // *********************************************************************************************
	    // **********************************************************************************
	    public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
	    {
	        // Scaling acts about the origin, not about the solid's own centre, so a solid away
	        // from the origin also shifts.
	        this.FirstCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
	        this.SecondCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
	        this.ThirdCorner.SetNewScaleFac(ScaleFacX, ScaleFacY);
	        this.frthCornerPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
	    }
	    // *********************************************************************************************
	    // **********************************************************************************
	    public override void SetNewAngle(double angle)
	    {
	        // Rotation is about the origin as well: a corner at (2, 0) turned by 90 degrees ends
	        // near (0, 2).
	        this.FirstCorner.SetNewAngle(angle);
	        this.SecondCorner.SetNewAngle(angle);
	        this.ThirdCorner.SetNewAngle(angle);
	        this.frthCornerPt.SetNewAngle(angle);
	    }

			// *********************************************************************************************
	
			public override void Extrude()
			{
				// Nothing happens unless ExtrudeChanged is true; the extrusion components come
				// from the base class.
				if (ExtrudeChanged)
				{
					// Transform points

					double vx = ExtrusionX;
					double vy = ExtrusionY;
					double vz = ExtrusionZ;

					// d is the length of the extrusion vector's XY part, f is its full length and
					// e equals d times f; each divides the formulas below.
					double d = Math.Sqrt(Math.Pow(vx, 2) + Math.Pow(vy, 2));
					double e = Math.Sqrt((Math.Pow(vx, 2) + Math.Pow(vy, 2) + Math.Pow(vz, 2)) * (Math.Pow(vx, 2) + Math.Pow(vy, 2)));
					double f = Math.Sqrt(Math.Pow(vx, 2) + Math.Pow(vy, 2) + Math.Pow(vz, 2));

					// An extrusion along the Z axis, such as (0, 0, 1), gives d = 0, and so does a
					// zero vector, so in these cases the corners are left unchanged.
					if (d != 0 && e != 0 && f != 0)
					{
						// The old coordinates are copied first because X is overwritten before the
						// new Y is computed from it.
						double X = frstCornerPt.X;
						double Y = frstCornerPt.Y;
						double Z = frstCornerPt.Z;

						// Each corner's X and Y become a mix of its old X, Y and Z; Z itself is
						// not written. With extrusion (1, 0, 0), d, e and f are all 1, so the
						// corner (2, 3, 5) gets X = 5 and Y = 2 and keeps Z = 5.
						frstCornerPt.X = -vy / d * X - vx * vz / e * Y + vx / f * Z;
						frstCornerPt.Y = vx / d * X - vy * vz / e * Y + vy / f * Z;

						X = scndCornerPt.X;
						Y = scndCornerPt.Y;
						Z = scndCornerPt.Z;

						scndCornerPt.X = -vy / d * X - vx * vz / e * Y + vx / f * Z;
						scndCornerPt.Y = vx / d * X - vy * vz / e * Y + vy / f * Z;

						X = thrdCornerPt.X;
						Y = thrdCornerPt.Y;
						Z = thrdCornerPt.Z;

						thrdCornerPt.X = -vy / d * X - vx * vz / e * Y + vx / f * Z;
						thrdCornerPt.Y = vx / d * X - vy * vz / e * Y + vy / f * Z;
					
						X = frthCornerPt.X;
						Y = frthCornerPt.Y;
						Z = frthCornerPt.Z;

						frthCornerPt.X = -vy / d * X - vx * vz / e * Y + vx / f * Z;
						frthCornerPt.Y = vx / d * X - vy * vz / e * Y + vy / f * Z;
					}
				}
			}
			// *********************************************************************************************
			// Find extents

			public override bool FindExtents(LORDERIAPointEx entityLowerLeftPt, LORDERIAPointEx entityUpperRightPt)
			{
				// First corner
				entityLowerLeftPt.X = frstCornerPt.X;
				// The caller's two points are overwritten rather than merged: both start at the
				// first corner, and each later corner only widens them through Min and Max, in X
				// and Y only.
				entityLowerLeftPt.Y = frstCornerPt.Y;
				entityUpperRightPt.X = frstCornerPt.X;
				entityUpperRightPt.Y = frstCornerPt.Y;

				// Second corner
				entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, scndCornerPt.X);
				entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, scndCornerPt.Y);

				// For example, corners (0, 0), (4, 1), (3, 5) and (-1, 2) give a lower left of
				// (-1, 0) and an upper right of (4, 5); the method returns true whatever the
				// corners are.
				entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, scndCornerPt.X);
				entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, scndCornerPt.Y);

				// Third corner
				entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, thrdCornerPt.X);
				entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, thrdCornerPt.Y);

				entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, thrdCornerPt.X);
				entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, thrdCornerPt.Y);

				// Fourth corner
				entityLowerLeftPt.X = Math.Min(entityLowerLeftPt.X, frthCornerPt.X);
				entityLowerLeftPt.Y = Math.Min(entityLowerLeftPt.Y, frthCornerPt.Y);

				entityUpperRightPt.X = Math.Max(entityUpperRightPt.X, frthCornerPt.X);
				entityUpperRightPt.Y = Math.Max(entityUpperRightPt.Y, frthCornerPt.Y);
				// Done
				return true;
			}

            #region Serialization
            // ********************************************************************************

            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // The base fields go first; the four key names must match those read in the
                // serialization constructor.
                base.GetObjectData(info, context);

                info.AddValue("frstCornerPt", frstCornerPt);
                info.AddValue("frthCornerPt", frthCornerPt);
                info.AddValue("scndCornerPt", scndCornerPt);
                info.AddValue("thrdCornerPt", thrdCornerPt);
            }

            public LORDERIASolid(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                // When this check fails, the corners stay null, because this constructor does not
                // run the parameterless one that creates them.
                if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
                {
    		        frstCornerPt = (LORDERIAPointEx)info.GetValue("frstCornerPt", typeof(LORDERIAPointEx));
      		        frthCornerPt = (LORDERIAPointEx)info.GetValue("frthCornerPt", typeof(LORDERIAPointEx));
               		scndCornerPt = (LORDERIAPointEx)info.GetValue("scndCornerPt", typeof(LORDERIAPointEx));
            		thrdCornerPt = (LORDERIAPointEx)info.GetValue("thrdCornerPt", typeof(LORDERIAPointEx));
                }
            }
            #endregion
        }
}
