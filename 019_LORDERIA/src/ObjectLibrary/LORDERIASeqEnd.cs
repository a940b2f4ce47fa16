/*
 * Marks a sequence end: an entity with no data of its own beyond LORDERIAEntity, whose constructor
 * tags it SEQEND and whose serialization defers to the base class in both directions.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Summary description for SeqEnd.
	/// </summary>
	[Serializable]
	public class LORDERIASeqEnd : LORDERIAEntity
	{
		#region ISerializable Members
		public LORDERIASeqEnd() : base()
		{
			entityType = EN_EntityType.SEQEND;
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
		}

		protected LORDERIASeqEnd(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			double currFileVersn = LORDERIA.ObjectLibrary.LORDERIAVersion.CurrentFileVersion;
			double modVersn = LORDERIA.ObjectLibrary.LORDERIAVersion.FirstModifiedVersion;
		}
		#endregion
	}
}
