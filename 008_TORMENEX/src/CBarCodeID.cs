using System;
using System.Globalization;

namespace TORMENEX
{
	/// <summary>
	/// This is the abstract base class for CBarCodeID.
	/// </summary>
	[Serializable]
	
	abstract public class CBarCodeID :CBarCode
	{
		#region Serialize

		
		/// <summary>
		/// Version 2 stores the data type and error correction as enum attributes.
		/// </summary>
		static int Version = 2;

		public override Excel.Xml.XmlElementPlus GetXmlElement(Excel.Xml.XmlDataDocumentPlus xmlDocument, String name)
		{
			Excel.Xml.XmlElementPlus xmlElem = xmlDocument.CreateElement("BarCodeID",Version);

			xmlElem.AppendChild( base.GetXmlElement(xmlDocument,""));

			// Both magnifications are written so they are restored on load.
			xmlElem.SetAttributeDouble( "xmagnification",m_XMagnification);
			xmlElem.SetAttributeDouble( "ymagnification",m_YMagnification);
			xmlElem.SetAttributeEnum("datatype",m_DataType);
			xmlElem.SetAttributeEnum("errorecorection",m_ECCCode);
			return xmlElem;
		}
		public override void SetXmlElement(Excel.Xml.XmlElementPlus xmlElement)
		{
			xmlElement.VerifyVersion(Version);

			Excel.Xml.XmlElementPlus listNode = xmlElement.FirstChild;

			base.SetXmlElement(listNode);

			m_XMagnification = xmlElement.GetAttributeDouble( "xmagnification");
			if (xmlElement.HasAttribute("ymagnification"))
				m_YMagnification = xmlElement.GetAttributeDouble( "ymagnification");
			// Passes the current value as the fallback text for the enum read.
			m_DataType = (EDataType) xmlElement.GetAttributeEnum( "datatype",m_DataType.GetType(),m_DataType.ToString());
			m_ECCCode = (EErrorEcorection) xmlElement.GetAttributeEnum( "errorecorection",m_ECCCode.GetType(),m_ECCCode.ToString());
		}
		#endregion
		#region ""Variables""
		private double m_XMagnification;	//x
		private double m_YMagnification;	//y

		/// <summary>
		/// Data types supported
		/// </summary>
		public enum EDataType
		{
			/// <summary>
			/// These numeric values are sent as codes in the print string, so changing them changes
			/// the output.
			/// </summary>
			NumericCharacters = 0,
			AlphaCharacters = 3,
			FullKeyBoardCharacters = 5,
			AlphaNumericCharacters = 14,
		}

		private EDataType m_DataType;

		/// <summary>
		/// E.C.C. codes
		/// </summary>
		public enum EErrorEcorection
		{
			/// <summary>
			/// These underlying values are sent as printer codes.
			/// </summary>
			ECC0 = 0,
			ECC50 = 3,
			ECC80 = 6,
			ECC100 = 8,
			ECC140 = 12,
			ECC200 = 26,
		}
		private EErrorEcorection m_ECCCode;
		#endregion
		#region ""Properties""
		/// <summary>
		/// This Property returns image index
		/// </summary>
		public override int ImageIndex
		{
			get
			{
				return 40;
			}
		}

		/// <summary>
		///  This property represents the X Magnification of the CBarCodeID object
		/// </summary>
		public double XMagnification
		{
			get
			{
				return m_XMagnification;
			}
			set
			{
				if (m_XMagnification != value)
					IsModified = true;
				m_XMagnification = value;
			}
		}

		/// <summary>
		///  This property represents the Y magnification of the CBarCodeID object
		/// </summary>
		public double YMagnification
		{
			get
			{
				return m_YMagnification;
			}
			set
			{
				if (m_YMagnification != value)
					IsModified = true;
				m_YMagnification = value;
			}
		}

		/// <summary>
		///  This property represents the DataType of the CBarCodeID object
		/// </summary>
		public EDataType DataType
		{
			get
			{
				return m_DataType;
			}
			set
			{
				if (m_DataType != value)
					IsModified = true;
				m_DataType = value;
			}
		}

		/// <summary>
		///  This property represents the ECC Code of the CBarCodeID object
		/// </summary>
		public EErrorEcorection ECCCode
		{
			get
			{
				return m_ECCCode;
			}
			set
			{
				if (m_ECCCode != value)
					IsModified = true;
				m_ECCCode = value;
			}
		}
		#endregion
		#region ""Constructor_mangle""
		public CBarCodeID()
		{
			double dMultiplyFactor = 0;

			switch (CBase.Units)
			{
				case EUnits.Inch:
					dMultiplyFactor = 1.0; break;
				case EUnits.mm:
					dMultiplyFactor = 25.4; break;
				default:
					dMultiplyFactor = 1.0; break;
			}
			m_eObjType=EObjectType.TwoDBarcode_ID;

			m_YMagnification = 1;		// Y Magnification of the barcode
			m_XMagnification = 1;		// X Magnification of the barcode
			PercentageOverlap = 75;

			// Beam Diameter to 0.005 inch
			BeamWidth = 0.005 * dMultiplyFactor;
			m_DataType = EDataType.AlphaCharacters;
			m_ECCCode = EErrorEcorection.ECC0;

			m_DataString.Value = "0123456789";
		}

		#endregion
		#region ""Methods""
		/// <summary>
		/// This method returns the CBarCodeID Type
		/// </summary>
		public override int GetBarcodeType()
		{
			return 5;
		}

		/// <summary>
		/// This method returns the CBarCodeID Parameters to print the
		/// barcode
		/// </summary>
		public override string GetBarcodeString()
		{
			// Gives the underlying enum value as the code to send.
			int nECCCode = (int) Enum.Parse(m_ECCCode.GetType(), m_ECCCode.ToString());
			int nDataType = (int) Enum.Parse(m_DataType.GetType(), m_DataType.ToString());

			string barcodeString = m_XMagnification.ToString("F4", CultureInfo.InvariantCulture) + "," + m_YMagnification.ToString("F4", CultureInfo.InvariantCulture) +
			                       "," + nDataType.ToString() + "," + nECCCode.ToString() + "," +
			                       Height.ToString("F4", CultureInfo.InvariantCulture) + "," + BeamWidth.ToString("F4", CultureInfo.InvariantCulture) + ",";

			barcodeString += (IsInverted) ? "N," : "P,";

			switch (CBase.Units)
			{
				case EUnits.Inch:
					barcodeString += "I,"; break;
				case EUnits.mm:
					barcodeString += "M,"; break;
				default:
					barcodeString += "I,"; break;
			}
			// The data comes last, after the overlap, so commas in the data do not shift the
			// earlier fields.
			barcodeString += PercentageOverlap.ToString("F4", CultureInfo.InvariantCulture) + "," + m_DataString.Value;
			return barcodeString;
		}

		/// <summary>
		/// This method sets the given data to CBarCodeID Object
		/// </summary>
		public override bool SetData(string Data)
		{
			bool bRetVal = false;
			// Only the empty string is rejected; any other text is stored as it stands.
			if (Data != "")
			{
				m_DataString.Value = Data;
				bRetVal = true;
			}
			return bRetVal;
		}

		/// <summary>
		/// Same fields as GetBarcodeString without the data, with the overlap written to three
		/// decimals instead of four.
		/// </summary>
		public string GetCommandFileData()
		{
			int nECCCode = (int) Enum.Parse(m_ECCCode.GetType(), m_ECCCode.ToString());
			int nDataType = (int) Enum.Parse(m_DataType.GetType(), m_DataType.ToString());

			string barcodeString = m_XMagnification.ToString("F4", CultureInfo.InvariantCulture) + "," + m_YMagnification.ToString("F4", CultureInfo.InvariantCulture) +
			                       "," + nDataType.ToString() + "," + nECCCode.ToString() + "," +
			                       Height.ToString("F4", CultureInfo.InvariantCulture) + "," + BeamWidth.ToString("F4", CultureInfo.InvariantCulture) + ",";

			barcodeString += (IsInverted) ? "N," : "P,";

			switch (CBase.Units)
			{
				case EUnits.Inch:
					barcodeString += "I,"; break;
				case EUnits.mm:
					barcodeString += "M,"; break;
				default:
					barcodeString += "I,"; break;
			}
			barcodeString += PercentageOverlap.ToString("F3", CultureInfo.InvariantCulture) + "," ;
			return barcodeString;
		}

		/// <summary>
		/// This method converts all the measure in CBarCodeID to inchs
		/// </summary>
		public override void ToInch()
		{
			// Magnifications are unitless ratios, so only the base measures are converted.
			base.ToInch();
		}

		/// <summary>
		/// This method converts all the measure in CBarCodeID to mm
		/// </summary>
		public override void ToMM()
		{
			base.ToMM();
		}

		#endregion
	}
}
