/*
 * Holds an OLE frame entity's version number and length on top of the shared LORDERIAEntity
 * fields, and carries both values through copying and serialization. Clone builds a fresh
 * instance, lets CopyEntityFields copy the base fields, then copies the two ints. GetObjectData
 * writes them under the keys that the deserialization constructor reads back.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Summary description for OLEFrame.
	/// </summary>
	[Serializable]
	public class ETLOLEFrame : LORDERIAEntity
	{
		#region Variables
		private int oleVersionNo;
		private int lengthVal;
		#endregion

		#region Accessors
		public int OLEVersionNumber
		{
			get
			{
				return oleVersionNo;
			}

			set
			{
				oleVersionNo = value;
			}
		}

		public int Length
		{
			get
			{
				return lengthVal;
			}

			set
			{
				lengthVal = value;
			}
		}
		#endregion

		#region Constructors
		public ETLOLEFrame() : base()
		{
			entityType = EN_EntityType.OLEFRAME;
			oleVersionNo = 0;
			lengthVal = 0;
		}
		#endregion


		#region Methods

		/// <summary>
		/// The copy is independent of this object, and both ints are copied by value.
		/// </summary>
		public override object Clone()
		{
			ETLOLEFrame cOLE = new ETLOLEFrame();
			CopyEntityFields(cOLE);
			cOLE.Length = lengthVal;
			cOLE.oleVersionNo = oleVersionNo;
			return (cOLE);
		}
		#endregion

		#region ISerializable Members

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			
			info.AddValue("lengthVal", lengthVal);
			info.AddValue("oleVersionNo", oleVersionNo);
		}


		protected ETLOLEFrame(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			double currFileVersn = LORDERIA.ObjectLibrary.LORDERIAVersion.CurrentFileVersion;
			double modVersn = LORDERIA.ObjectLibrary.LORDERIAVersion.FirstModifiedVersion;
			// When CurrentFileVersion is below FirstModifiedVersion, the two keys are not read and
			// both fields keep their default of 0.
			if(currFileVersn >= modVersn)
			{
				lengthVal = info.GetInt32("lengthVal");
				oleVersionNo = info.GetInt32("oleVersionNo");
			}
		}
		#endregion
	}
}
