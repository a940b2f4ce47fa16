/*
 * Holds a text style: its name, primary and big font names, height, width factor, oblique angle,
 * last height and two integer flags, each behind a plain get/set property. ObjectType has no
 * setter, so the LAYER value set by the public constructor changes only through deserialization.
 * The ten fields are saved under their own field names and read back only when the current file
 * version is at or after FirstModifiedVersion.
 */
using System;
using System.Runtime.Serialization;

namespace LORDERIA.ObjectLibrary
{
	[Serializable]
	public class LORDERIAStyle : ISerializable
	{
		string name;
		string primaryFntName;
		string bigFntName;
		double txtHeight;
		double widthFac;
		double obliqueAngleVal;
		double lastHeightVal;
		int textGenerationFlag;
		int standardFlag;
		EN_OtherObjectType objectTypeName;

		public string StyleName
		{
			get{return name;}
			set{name = value;}
		}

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

		public string BigFontName
		{
			get
			{
				return bigFntName;
			}
			set
			{
				bigFntName = value;
			}
		}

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

		public EN_OtherObjectType ObjectType
		{
			get
			{
				return objectTypeName;
			}
		}

		public LORDERIAStyle()
		{
			name = "";
			primaryFntName = "";
			bigFntName	= "";
			txtHeight		= 0;
			widthFac		 = 0;
			obliqueAngleVal	= 0;
			lastHeightVal	= 0;
			textGenerationFlag	= 0;
			standardFlag	 = 0;
			objectTypeName = EN_OtherObjectType.LAYER;
		}

		/// <summary>
		/// Virtual so a derived style can add its own values after calling this one; each key must
		/// match a name the deserialising constructor reads.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("bigFntName", bigFntName);
			info.AddValue("lastHeightVal", lastHeightVal);
			info.AddValue("name", name);
			info.AddValue("objectTypeName", objectTypeName);
			info.AddValue("obliqueAngleVal", obliqueAngleVal);
			info.AddValue("primaryFntName", primaryFntName);
			info.AddValue("standardFlag", standardFlag);
			info.AddValue("textGenerationFlag", textGenerationFlag);
			info.AddValue("txtHeight", txtHeight);
			info.AddValue("widthFac", widthFac);
		}

		/// <summary>
		/// This constructor does not run the public one. For older file versions the strings
		/// therefore stay null rather than empty, the numbers stay zero, and objectTypeName keeps
		/// the enum's zero value.
		/// </summary>
		protected LORDERIAStyle (SerializationInfo info, StreamingContext context)
		{
			if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
			{
				bigFntName = (string)info.GetString("bigFntName");
				lastHeightVal = (double)info.GetDouble("lastHeightVal");
				name = (string)info.GetString("name");
				objectTypeName = (EN_OtherObjectType)info.GetValue("objectTypeName", typeof(EN_OtherObjectType));
				obliqueAngleVal = (double)info.GetDouble("obliqueAngleVal");
				primaryFntName = (string)info.GetString("primaryFntName");
				standardFlag = (int)info.GetInt32("standardFlag");
				textGenerationFlag = (int)info.GetInt32("textGenerationFlag");
				txtHeight = (double)info.GetDouble("txtHeight");
				widthFac = (double)info.GetDouble("widthFac");
			}
		}
	}
}
