/*
 * Represents a placement of a block: the block's name and object, an insertion point, scale
 * factors per axis and a rotation angle, on top of the fields kept by LORDERIAEntity. Move, scale
 * and rotate requests update the insert's own scale and angle values and pass the same request on
 * to the insertion point, which does the coordinate arithmetic. Copies come from Clone.
 * Persistence goes through GetObjectData and a protected constructor that write and read the same
 * named keys after the base entity's own fields.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
		[Serializable]
		public class LORDERIAInsert : LORDERIAEntity
		{
		    #region block Name
		    // **********************************************************************************
			private string blkName;
			public string BlockName
			{
				get { return blkName; }
				set { blkName = value; }
			}
		    #endregion

		    #region insertion point
		    // **********************************************************************************
			private LORDERIAPointEx insertionPt;
			public LORDERIAPointEx InsertionPoint
			{
				get { return insertionPt; }
				set { insertionPt = value; }
			}
		    #endregion

		    #region scale factor x
		    // **********************************************************************************
			private double scaleFacX;
			public double ScaleFactorX
			{
				get { return scaleFacX; }
				set { scaleFacX = value; }
			}
			#endregion

		    #region scale factor y
		    // **********************************************************************************
			private double scaleFacY;
			public double ScaleFactorY
			{
				get { return scaleFacY; }
				set { scaleFacY = value; }
			}
		    #endregion

            #region scale factor Z
            // **********************************************************************************
            private double scaleFacZ;
            public double ScaleFactorZ
            {
                get { return scaleFacZ; }
                set { scaleFacZ = value; }
            }
            #endregion

		    #region rotation Angle
		    // **********************************************************************************
			private double rotAngle;
			public double RotationAngle
			{
				get { return rotAngle; }
				set { rotAngle = value; }
			}
		    #endregion

		    #region block entity
            // **********************************************************************************
			private LORDERIABlock blockEntity;
			/// <summary>
			/// BlockEty holds the block object itself, while BlockName holds its name; the two are
			/// set independently and nothing in this class keeps them in step.
			/// </summary>
			public LORDERIABlock BlockEty
			{
				get { return blockEntity; }
				set { blockEntity = value; }
			}
			#endregion
		    #region constructor
			/// <summary>
			/// A new insert is an identity placement: scale 1 on each axis, angle 0 and an
			/// insertion point at the origin, with the block name and block object left null until
			/// set.
			/// </summary>
			public LORDERIAInsert()
			{
				// entityType is the base-class field that tags the entity kind, set here to
				// INSERT.
				entityType = EN_EntityType.INSERT;
				insertionPt = new LORDERIAPointEx();
				scaleFacX = 1;
				scaleFacY = 1;
                scaleFacZ = 1;
				rotAngle = 0;
			}
		    #endregion


			// *********************************************************************************************
            public override object Clone()
            {
                // The block object is shared by reference with the copy, while the insertion point
                // is a new object, so moving the copy leaves the original's point where it was.
                LORDERIAInsert ety = new LORDERIAInsert();
                ety.BlockName = blkName;
                ety.blockEntity = blockEntity;
                ety.InsertionPoint = new LORDERIAPointEx(insertionPt.X, insertionPt.Y);
                ety.ScaleFactorX = scaleFacX;
                ety.ScaleFactorY = scaleFacY;
                ety.RotationAngle = rotAngle;
                return ety;
            }

			// *********************************************************************************************

            public override void SetNewPos(LORDERIAPointEx BasePos, LORDERIAPointEx InsertPos)
            {
                // Only the insertion point is shifted, by InsertPos minus BasePos; the block's own
                // contents are not touched.
                insertionPt.SetNewPos(BasePos, InsertPos);
            }

            // *********************************************************************************************
            // **********************************************************************************
            public override void SetNewScaleFac(double ScaleFacX, double ScaleFacY)
            {
                // Factors accumulate by multiplication: a stored X factor of 2 scaled by 1.5
                // becomes 3, and the insertion point (4, 1) scaled by (1.5, 2) moves about the
                // origin to (6, 2).
                scaleFacX *= ScaleFacX;
                scaleFacY *= ScaleFacY;

                insertionPt.SetNewScaleFac(ScaleFacX, ScaleFacY);
            }

            // *********************************************************************************************
            // **********************************************************************************
            public override void SetNewAngle(double angle)
            {
                // Angles add up in degrees while the insertion point turns about the origin by the
                // same amount: 30 plus 60 gives 90, and an insertion point at (1, 0) ends at about
                // (0, 1).
                rotAngle += angle;
                insertionPt.SetNewAngle(angle);
            }

            #region Serialization

            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // The base writes its entity fields first; the key names below must match the ones
                // read back in the serialization constructor.
                base.GetObjectData(info, context);
                info.AddValue("blkName", this.blkName);
                info.AddValue("blockEntity", this.blockEntity);
                info.AddValue("insertionPt", this.insertionPt);
                info.AddValue("rotAngle", this.rotAngle);
                info.AddValue("scaleFacX", this.scaleFacX);
                info.AddValue("scaleFacY", this.scaleFacY);
             }
            /// <summary>
            /// This constructor calls the base serialization constructor, so the fields held by
            /// the base class are read back too.
            /// </summary>
            protected LORDERIAInsert(SerializationInfo info, StreamingContext context) : base(info, context)
            {
                // When this check fails, the fields keep their default values: null for the name,
                // block and insertion point, and 0 for the angle and scale factors, because this
                // constructor does not run the parameterless one.
                if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
                {
                    blkName = (string)info.GetString("blkName");
                    blockEntity = (LORDERIABlock)info.GetValue("blockEntity", typeof(LORDERIABlock));
                    insertionPt = (LORDERIAPointEx)info.GetValue("insertionPt", typeof(LORDERIAPointEx));
                    rotAngle = (double)info.GetDouble("rotAngle");
                    scaleFacX = (double)info.GetDouble("scaleFacX");
                    scaleFacY = (double)info.GetDouble("scaleFacY");
                }
            }
        #endregion
        }
}
