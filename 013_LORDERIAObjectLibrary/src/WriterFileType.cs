/*
 * Holds six strings describing a writer file type, each exposed by a plain get/set property, and
 * saves and restores them through ISerializable. GetObjectData writes all six under fixed keys.
 * The deserialization constructor reads them back only when the current file version is at least
 * FirstModifiedVersion.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	[Serializable]
	public class WriterFileType : ISerializable
	{
		private string		description,
							fileExt,
							filterDes,
							name,
							writeComp,
							writeInstanceName;
		
		/// <summary>
		/// writeInstanceName is not set here, so it starts null while the other five start empty.
		/// GetObjectData then stores null for it.
		/// </summary>
		public WriterFileType()
		{
			name			= "";
			description		= "";
			filterDes		= "";
			writeComp		= "";
			fileExt			= "";
		}
		
		#region Deserialization Constructor
		/// <summary>
		/// There is no base constructor to chain to. When the version check fails, all six fields
		/// stay null, not the empty strings the parameterless constructor uses.
		/// </summary>
		protected WriterFileType(SerializationInfo info,	StreamingContext	context)
		{
			if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				description					= info.GetString("description");
				fileExt						= info.GetString("fileExt");
				filterDes					= info.GetString("filterDes");
				name						= info.GetString("name");
				writeComp					= info.GetString("writeComp");
				writeInstanceName			= info.GetString("writeInstanceName");		
			}
		}
		#endregion
		
		#region ISerializable Members


		/// <summary>
		/// Virtual, so a subclass that overrides it should call this version to keep the six keys
		/// the constructor reads.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext	context)
		{
			info.AddValue("description",				description);
			info.AddValue("fileExt",					fileExt);
			info.AddValue("filterDes",					filterDes);
			info.AddValue("name",						name);
			info.AddValue("writeComp",					writeComp);
			info.AddValue("writeInstanceName",			writeInstanceName);
		}

        #endregion
        public string FileExtension
        {
            get
            {
                return fileExt;
            }
			set
			{
				fileExt = value;
			}
        }
		
        public string FilterDescription
        {
            get
            {
                return filterDes;
            }
			set
			{
				filterDes = value;
			}
        }

        public string TypeDescription
        {
            get
            {
                return description;
            }
			set
			{
				description = value;
			}
        }

		public string TypeName
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		
		public string WriteComponentName
		{
			get
			{
				return writeComp;
			}
			set
			{
				writeComp = value;
			}
		}

        public string WriteInstanceName
        {
            get
            {
                return writeInstanceName;
            }
			set
			{
				writeInstanceName = value;
			}
        }
	}
}
