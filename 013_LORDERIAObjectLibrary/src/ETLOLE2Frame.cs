/*
 * Represents an OLE2 frame entity: two corner points, an integer length, a version number and an
 * object type name, on top of the shared LORDERIAEntity data. The default constructor sets the
 * entity type and empty values. Clone copies the base fields through CopyEntityFields and clones
 * both points. Serialization writes and reads the same keys, base data first.
 */
using System;
using CGlobalDataManager;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Summary description for ETLOLE2FRame.
	/// </summary>
	[Serializable]
	public class ETLOLE2Frame:LORDERIAEntity
	{
		private int lengthVal;
		/// <summary>
		/// Lower-right corner, saved under the key "lowerRightPt" and exposed as PointLowerRight.
		/// </summary>
		protected LORDERIAPointEx secondPt;
		private string objectTypeName;
		private int oleVersionNo;
		/// <summary>
		/// Upper-left corner, saved under the key "upperLeftPt" and exposed as PointUpLeft.
		/// </summary>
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
		/// The base entity data is restored, then the frame's points, length, version and type name.
		/// </summary>
		protected ETLOLE2Frame(SerializationInfo info, StreamingContext context) : base (info, context)
		{
			// These keys must match those written by GetObjectData. SerializationInfo throws if
			// any of them is absent.
			insertPt		= (LORDERIAPointEx)info.GetValue("upperLeftPt", typeof(LORDERIAPointEx));
			secondPt		= (LORDERIAPointEx)info.GetValue("lowerRightPt", typeof(LORDERIAPointEx));
			lengthVal		= info.GetInt32("lengthVal");
			oleVersionNo	= info.GetInt32("oleVersionNo");
			objectTypeName	= info.GetString("objectTypeName");
		}
		
		public override Object Clone()
		{
			ETLOLE2Frame newETLOLE2Frame = new ETLOLE2Frame();
			CopyEntityFields(newETLOLE2Frame);
			// Each point is cloned rather than shared with the source frame.
			newETLOLE2Frame.PointUpLeft		= (LORDERIAPointEx)this.insertPt.Clone();
			newETLOLE2Frame.PointLowerRight = (LORDERIAPointEx)this.secondPt.Clone();
			newETLOLE2Frame.Length			= this.lengthVal;
			newETLOLE2Frame.OLEVersionNumber= this.oleVersionNo;
			newETLOLE2Frame.ObjectType		= this.objectTypeName;
			return newETLOLE2Frame;
		}

		/// <summary>
		/// Browsable(false) hides these members from a PropertyGrid; they are still settable from
		/// code.
		/// </summary>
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
		/// Base entity data is written, followed by the frame's points, length, version and type name.
		/// </summary>
		public override void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("upperLeftPt", insertPt, typeof(LORDERIAPointEx));
			info.AddValue("lowerRightPt", secondPt, typeof(LORDERIAPointEx));
			info.AddValue("lengthVal", lengthVal);
			info.AddValue("oleVersionNo", oleVersionNo);
			info.AddValue("objectTypeName", objectTypeName);
		}
	}
}
