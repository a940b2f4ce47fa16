using System;
using CGlobalDataManager;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Summary description for ETLOLE2FRame.
	/// </summary>
	public class ETLOLE2Frame:LORDERIAEntity
	{
		private int lengthVal;
		protected LORDERIAPointEx secondPt;
		private string objectTypeName;
		private int oleVersionNo;
		protected LORDERIAPointEx insertPt;
		public ETLOLE2Frame()
		{
			entityType		= EN_EntityType.OLE2FRAME;
			insertPt		= new LORDERIAPointEx();
			secondPt		= new LORDERIAPointEx();
			oleVersionNo	= 0;
			lengthVal		= 0;
			objectTypeName	= "";
		}
		
		/// <summary>
		/// Only the base entity data is restored; the frame's points, length, version and type name
		/// keep whatever the base constructor leaves in them.
		/// </summary>
		protected ETLOLE2Frame(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}
		
		public override Object Clone()
		{
			ETLOLE2Frame newETLOLE2Frame = new ETLOLE2Frame();
			// Base entity fields are copied first, then the frame's own values; both points are
			// cloned, not shared.
			CopyEntityFields(newETLOLE2Frame);
			newETLOLE2Frame.PointUpLeft		= (LORDERIAPointEx)this.insertPt.Clone();
			newETLOLE2Frame.PointLowerRight = (LORDERIAPointEx)this.secondPt.Clone();
			newETLOLE2Frame.Length			= this.lengthVal;
			newETLOLE2Frame.OLEVersionNumber= this.oleVersionNo;
			newETLOLE2Frame.ObjectType		= this.objectTypeName;
			return newETLOLE2Frame;
		}

		[System.ComponentModel.Browsable(false)]
		public int Length
		{
			set
			{
				lengthVal = value;
			}
			get
			{
				return lengthVal;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string ObjectType
		{
			set
			{
				objectTypeName = value;
			}
			get
			{
				return objectTypeName;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int OLEVersionNumber
		{
			set
			{
				oleVersionNo = value;
			}
			get
			{
				return oleVersionNo;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public LORDERIAPointEx PointLowerRight
		{
			set
			{
				secondPt = value;
			}
			get
			{
				return secondPt;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public LORDERIAPointEx PointUpLeft
		{
			set
			{
				insertPt = value;
			}
			get
			{
				return insertPt;
			}
		}

		/// <summary>
		/// Only base entity data is written, so the frame's points, length, version and type name
		/// are not saved.
		/// </summary>
		public override void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			base.GetObjectData (info, context);
		}
	}
}
