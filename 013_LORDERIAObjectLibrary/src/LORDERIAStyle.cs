using System;
using System.Runtime.Serialization;


namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Summary description for Style.
	/// </summary>
	[Serializable ()]
	public class LORDERIAStyle: ISerializable
	{
		private string bigFntName;
		private double lastHeightVal;
		private string name;
		private EN_OtherObjectType objectTypeName;
		private double obliqueAngleVal;
		private string primaryFntName;
		private int standardFlag;
		private int textGenerationFlag;
		private double txtHeight;
		private double widthFac;	
		

		//
		//  Constructor
		//

		public LORDERIAStyle ()
		{
			this.name="";
			this.primaryFntName="";
			this.bigFntName="";

			this.txtHeight = 0.0;
			this.widthFac = 0.0;
			this.obliqueAngleVal = 0.0;
			this.lastHeightVal = 0.0;
			this.textGenerationFlag = 0;
			this.standardFlag = 0;
			// New styles default to the LAYER object type, and there is no setter to change it.
			this.objectTypeName = EN_OtherObjectType.LAYER;
		}


		/// <summary>
		/// the constructor for restoring serialized version
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected LORDERIAStyle ( SerializationInfo info, StreamingContext context )
		{
			// Fields are read only when the current file version is at or past the first modified
			// version; otherwise they keep their default values, so the strings stay null.
			if ( LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion )
			{
				bigFntName = info.GetString ( "bigFntName" );
				lastHeightVal = info.GetDouble ( "lastHeightVal" );
				name = info.GetString ( "name" );
				objectTypeName = ( EN_OtherObjectType ) info.GetValue ( "objectTypeName", typeof ( EN_OtherObjectType ) );
				obliqueAngleVal = info.GetDouble ( "obliqueAngleVal" );
				primaryFntName = info.GetString ( "primaryFntName" );
				standardFlag = info.GetInt32 ( "standardFlag" );
				textGenerationFlag = info.GetInt32 ( "textGenerationFlag" );
				txtHeight = info.GetDouble ( "txtHeight" );
				widthFac = info.GetDouble ( "widthFac" );	
			}
		}

		//
		// serialization
		//
		public virtual void GetObjectData ( SerializationInfo info, StreamingContext context )
		{
			// These key names must match those read in the serialization constructor, or restoring
			// fails.
			info.AddValue ( "bigFntName", bigFntName );
			info.AddValue ( "lastHeightVal", lastHeightVal );
			info.AddValue ( "name", name );
			info.AddValue ( "objectTypeName", objectTypeName );
			info.AddValue ( "obliqueAngleVal", obliqueAngleVal );
			info.AddValue ( "primaryFntName", primaryFntName );
			info.AddValue ( "standardFlag", standardFlag );
			info.AddValue ( "textGenerationFlag", textGenerationFlag );
			info.AddValue ( "txtHeight", txtHeight );
			info.AddValue ( "widthFac", widthFac );		
		}


		//
		//  Properties
		//


		/// <summary>
		///The property provides the BigFontName property of the LORDERIAStyle class.
		/// </summary>
		public string BigFontName
		{
			get
			{
				return this.bigFntName;
			}
			set
			{
				this.bigFntName = value;
			}
		}


		/// <summary>
		///The property provides the StandardFlag property of the LORDERIAStyle class.
		/// </summary>
		public int Flag
		{
			get
			{
				return standardFlag;
			}
			set
			{
				standardFlag = value;
			}
		}


		/// <summary>
		///The property provides the LastHeight property of the LORDERIAStyle class.
		/// </summary>
		public double LastHeight
		{
			get
			{
				return lastHeightVal;
			}
			set
			{
				lastHeightVal = value;
			}
		}


		/// <summary>
		///The read-only property provides the OjectType property of the LORDERIAStyle class.
		/// </summary>
		public EN_OtherObjectType ObjectType
		{
			get
			{
				return objectTypeName;
			}
		}


		/// <summary>
		///The property provides the ObliqueAngle property of the LORDERIAStyle class.
		/// </summary>
		public double ObliqueAngle
		{
			get
			{
				return obliqueAngleVal;
			}
			set
			{
				obliqueAngleVal = value;
			}
		}


		/// <summary>
		///The property provides the PrimaryFontName property of the LORDERIAStyle class.
		/// </summary>
		public string PrimaryFontName 
		{
			get
			{       
				return primaryFntName;
			}
			set
			{
				primaryFntName = value;
			}
		}


		/// <summary>
		///The property provides the Name property of the LORDERIAStyle class.
		/// </summary>
		public string StyleName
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


		/// <summary>
		///The property provides the TextHeight property of the LORDERIAStyle class.
		/// </summary>
		public double TextHeight
		{
			get
			{
				return txtHeight;
			}
			set
			{
				txtHeight = value;
			}
		}


		/// <summary>
		///The property provides the Generation Flags property of the LORDERIAStyle class.
		/// </summary>
		public int TxtGenerationFlag
		{
			get
			{
				return textGenerationFlag;
			}
			set
			{
				textGenerationFlag = value;
			}
		}


		/// <summary>
		///The property provides the WidthFactor property of the LORDERIAStyle class.
		/// </summary>
		public double WidthFactor
		{
			get
			{
				return widthFac;
			}
			set
			{
				widthFac = value;
			}
		}		
	}
}
