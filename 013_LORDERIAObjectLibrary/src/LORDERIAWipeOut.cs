using System;
using System.Runtime.Serialization;

using LORDERIA.ObjectLibrary.Algorithm;


namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Adds no fields. Only the entity type differs from LORDERIAImage, and saving and loading rely
	/// entirely on the base class.
	/// </summary>
	[Serializable()]
	public class LORDERIAWipeOut : LORDERIAImage
	{
		public LORDERIAWipeOut()
        {
            entityType = EN_EntityType.WIPEOUT;
		}

		#region Deserialization Constructor
		protected LORDERIAWipeOut(SerializationInfo	info, StreamingContext	context) : 
			base(info, context)
        {
			double		firstModifiedVersion		= LORDERIAVersion.FirstModifiedVersion;
			double		currentVersion				= LORDERIAVersion.CurrentFileVersion;
		}
		#endregion
		#region ISerializable Members

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
		}
		#endregion
	}
}
