/*
 * Represents a block insertion: a block name and block reference placed at an insertion point with
 * a rotation and per-axis scale factors. Rotating adds to the stored angle and scaling multiplies
 * the X and Y factors, and both also transform the insertion point. The Z scale is neither
 * serialized nor cloned: a clone keeps the constructor's 1 and a loaded insert has 0.
 */
using CGlobalDataManager;
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	[Serializable]
	public class LORDERIAInsert: LORDERIAEntity
	{

		private double rotAngle;

		private double scaleFacX;		
		private double scaleFacY;		
		private double scaleFacZ;		

		private string blkName;
		/// <summary>
		/// The block definition this insert refers to. Clone shares it rather than copying it.
		/// </summary>
		private LORDERIABlock blockEntity;
		private LORDERIAPointEx insertionPt;

		public LORDERIAInsert()
		{
			entityType		= EN_EntityType.INSERT;
			this.insertionPt = new LORDERIAPointEx();
			this.scaleFacX	= 1.0;
			this.scaleFacY	= 1.0;
			this.scaleFacZ	= 1.0;
			this.rotAngle	= 0.0;
		}
		/// <summary>
		/// This constructor calls the base deserializing constructor, then restores the fields
		/// below from the stream.
		/// </summary>
		protected LORDERIAInsert(SerializationInfo info,StreamingContext context) : base(info, context)
		{
			// For older file versions none of these fields are read, leaving the name, block and
			// point null and every number 0.
			if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				this.blkName		= info.GetString("blkName");
				this.blockEntity	= (LORDERIABlock)info.GetValue("blockEntity",typeof(LORDERIABlock));
				this.insertionPt    = (LORDERIAPointEx)info.GetValue("insertionPt",typeof(LORDERIAPointEx));
				this.rotAngle       = info.GetDouble("rotAngle");
				this.scaleFacX      = info.GetDouble("scaleFacX");
				this.scaleFacY      = info.GetDouble("scaleFacY");
			}
		}
		public override object Clone()
		{
			// No CopyEntityFields call is made here, so base entity fields are not copied. Only X
			// and Y of the insertion point go into a new point.
			LORDERIAInsert newLorderiaInsert = new LORDERIAInsert();
			newLorderiaInsert.BlockName		= this.blkName;
			newLorderiaInsert.blockEntity	= this.blockEntity;
			LORDERIAPointEx newLORDERIAPointEx    = new LORDERIAPointEx();
			newLORDERIAPointEx.X		        = this.insertionPt.X;	
			newLORDERIAPointEx.Y		        = this.insertionPt.Y;	
            newLorderiaInsert.InsertionPoint = newLORDERIAPointEx;
			newLorderiaInsert.ScaleFactorX   = this.scaleFacX;
			newLorderiaInsert.ScaleFactorY   = this.scaleFacY;
			newLorderiaInsert.RotationAngle  = this.rotAngle;
			return newLorderiaInsert;
		}
		public override void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("blkName", (object)this.blkName);						
			info.AddValue("blockEntity", (object)this.blockEntity);						
			info.AddValue("insertionPt", (object)this.insertionPt);						
			info.AddValue("rotAngle", this.rotAngle);					
			info.AddValue("scaleFacX", this.scaleFacX);					
			info.AddValue("scaleFacY", this.scaleFacY);					
		}
		public override void SetNewAngle(double angle)
		{
			// Rotation is relative: angle is added to rotAngle, and the insertion point is rotated
			// by the same amount.
			this.rotAngle += angle;
			this.insertionPt.SetNewAngle(angle);
		}

		public override void SetNewPos(LORDERIAPointEx BasePos,LORDERIAPointEx InsertPos)
		{
			this.insertionPt.SetNewPos(BasePos,InsertPos);
		}
		public override void SetNewScaleFac(double ScaleFacX,double ScaleFacY)
		{
			// Scaling compounds: from 1, X factors of 2 and then 3 leave scaleFacX at 6. scaleFacZ
			// is left unchanged.
			this.scaleFacX *= ScaleFacX;
			this.scaleFacY *= ScaleFacY;
			this.insertionPt.SetNewScaleFac(ScaleFacX,ScaleFacY);

		}

		public LORDERIABlock BlockEty
		{
			set
			{
				blockEntity = value;
			}
			get
			{
				return blockEntity;
			}
		}

		public string BlockName
		{
			set
			{
				blkName = value;
			}
			get
			{
				return blkName;
			}
		}
		public LORDERIAPointEx InsertionPoint
		{
			set
			{
				insertionPt = value;
			}
			get
			{
				return insertionPt;
			}
		}
		public double RotationAngle
		{
			set
			{
				rotAngle = value;
			}
			get 
			{
				return rotAngle;
			}
		}
		public double ScaleFactorX
		{
			get 
			{
				return scaleFacX;
			}
			set
			{
				scaleFacX = value;
			}
		}
		public double ScaleFactorY
		{
			get 
			{
				return scaleFacY;
			}
			set
			{
				scaleFacY = value;
			}
		}
		public double ScaleFactorZ
		{
			get 
			{
				return scaleFacZ;
			}
			set
			{
				scaleFacZ = value;
			}
		}
	}
}
