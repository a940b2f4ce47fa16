using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// LORDERIAWritereFileType is used by FileIO class to store the available
	/// file writers in LORDERIADocument. Each writer has a type (ie Matlab, C++, 
	/// etc.) and the associated object specific properties. It also associates
	/// the file type with extensions and names for Save and SaveAs dialog boxes.
	/// </summary>
	[Serializable]
	public class WriterFileType : ISerializable
	{
		#region Fields
		private string name;
		private string description;
		private string filterDes;
		private string fileExt;

		//Fields associated with LORDERIAWriter component
		private string writeComp;
		private string writeInstanceName;
		#endregion

		#region Properties
		/// <summary>
		/// Property that gets or sets LORDERIAWriterType
		/// </summary>
		public string TypeName
		{
			get { return name; }
			set { name = value; }				
		}
		
		/// <summary>
		/// Property that gets or sets File Extension
		/// </summary>
		public string FileExtension
		{
			get { return fileExt; }
			set { fileExt = value; }	
		}
		
		/// <summary>
		/// Property that gets or sets the description of the LORDERIAWriterType
		/// </summary>
		public string TypeDescription
		{
			get { return description;}
			set { description = value; }
		}
		
		/// <summary>
		/// Property that gets or sets the file filter to use with Save and SaveAs dialog
		/// </summary>
		public string FilterDescription
		{
			get { return filterDes;}
			set { filterDes = value; }
		}
		
		/// <summary>
		/// Property that gets or sets Write Component Name
		/// </summary>
        public string WriteComponentName
		{
            get { return writeComp; }
            set { writeComp = value; }			
		} 
		
		/// <summary>
		/// Property that gets or sets the Write Component Instance name
		/// </summary>
        public string WriteInstanceName
		{
			get { return writeInstanceName;}
			set { writeInstanceName = value; }	
		} 
		#endregion

		#region Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public WriterFileType()
		{
			name = "";
			description = "";
			filterDes = "";
			writeComp = "";
			// writeInstanceName is not set here, so it stays null on a new instance and
			// GetObjectData writes a null value for it.
			fileExt = "";
		}
		#endregion

		#region Methods
		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The key names written here must match the keys read back in the deserialization
			// constructor; renaming one without the other makes loading a saved document throw.
			info.AddValue("description", this.description);
			info.AddValue("fileExt", this.fileExt);
			info.AddValue("filterDes", this.filterDes);
			info.AddValue("name", this.name);
			info.AddValue("writeComp", this.writeComp);
			info.AddValue("writeInstanceName", this.writeInstanceName);
		}

		/// <summary>
		/// The special constructor is used to deserialize values.
		/// </summary>
		protected WriterFileType(SerializationInfo info, StreamingContext context)
		{
			// Fields are read only when the current file version is at least the first modified
			// version; otherwise every field, including the strings the default constructor would
			// set, stays null.
			if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				this.description = info.GetString("description");
				this.fileExt = info.GetString("fileExt");
				this.filterDes = info.GetString("filterDes");
				this.name = info.GetString("name");
				this.writeComp = info.GetString("writeComp");
				this.writeInstanceName = info.GetString("writeInstanceName");
			}
		}
		#endregion
	}
}
