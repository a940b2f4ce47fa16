/*
 * Holds one EN_LoopState value behind a read/write property and stores it under the "lpState" key
 * for ISerializable serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using nsCrossSectionRep;

namespace LORDERIA.ObjectLibrary.DataStructures
{
	[Serializable] 
	public class OffsetLoop : ISerializable
	{
		//Internal class data
		private EN_LoopState lpState;

		public EN_LoopState State
		{
			get
			{
				return lpState;
			}
			set
			{
				lpState = value;
			}
		}

		public OffsetLoop()
		{}

		// Serialization methods follow
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("lpState", lpState);
		}

		protected OffsetLoop(SerializationInfo info, StreamingContext context)
		{
			// On older file versions the key is not read, so lpState keeps its default enum value.
			if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
				{
					lpState = (EN_LoopState)info.GetValue("lpState", typeof(EN_LoopState));
				}
		}
	}
}
