/*
 * An entity of type UNKNOWN that keeps a group code string and a fixed array of three data
 * strings, reached through a range-checked indexer. Clone copies the base fields and the strings,
 * and serialization writes the array, its size and the code.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	[Serializable]
	public class LORDERIAUnKnown:LORDERIAEntity
	{
		int maxIndex;		//! Used to store the max number of indexes of user data.
		string unknowGrpCode;
		string[] entityData;

		public string UnknownGroupCode
		{
			set
			{
				unknowGrpCode = value;
			}
			get
			{
				return unknowGrpCode;
			}
		}

		/// <summary>
		/// Sets or returns the data 
		/// </summary>
		public string this[int index]
		{
			set
			{
				// Writes outside 0 to maxIndex - 1 are silently ignored, and reads there return
				// null.
				if(index >= 0 && index <= maxIndex - 1)
					entityData[index] = value;
			}
			get
			{
				if(index >= 0 && index <= maxIndex -1)
					return entityData[index];
				return null;
			}
		}

		public LORDERIAUnKnown()
		{
			entityType = EN_EntityType.UNKNOWN;
			unknowGrpCode = "";
			maxIndex = 3;
			entityData = new string[maxIndex];
		}

		public override object Clone()
		{
			LORDERIAUnKnown retUnKown = new LORDERIAUnKnown();
			CopyEntityFields(retUnKown);
			retUnKown.UnknownGroupCode = unknowGrpCode;
			// Copies through the indexer, so the clone holds exactly the first maxIndex strings.
			for(int i = 0;i < maxIndex;i++)
			{
				retUnKown[i] = entityData[i];
			}
			return retUnKown;
		}

		#region ISerializable member

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info,context);
			info.AddValue("entityData",entityData);
			info.AddValue("maxIndex",maxIndex);
			info.AddValue("unknowGrpCode",unknowGrpCode);
		}

		public LORDERIAUnKnown(SerializationInfo info, StreamingContext context)
			:base(info,context)
		{
			// For older file versions the fields keep their defaults, so maxIndex is 0 and every
			// indexer read returns null.
			if(LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				entityData = (string[]) info.GetValue("entityData",typeof(string[]));
				maxIndex = info.GetInt32("maxIndex");
				unknowGrpCode = info.GetString("unknowGrpCode");
			}
		}
		#endregion
		
	}
}
