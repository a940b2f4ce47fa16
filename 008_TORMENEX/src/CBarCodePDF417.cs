using System;
using System.Globalization;

namespace TORMENEX
{
	/// <summary>
	/// This is the abstract base class for CBarCodePDF417.
	/// </summary>
	[Serializable]
	
	abstract public class CBarCodePDF417 : CBarCode
	{
		#region Serialize

		
		static int Version = 1;

		public override Excel.Xml.XmlElementPlus GetXmlElement(Excel.Xml.XmlDataDocumentPlus xmlDocument, String name)
		{
			Excel.Xml.XmlElementPlus xmlElem = xmlDocument.CreateElement("BarCodePDF417",Version);

			xmlElem.AppendChild( base.GetXmlElement(xmlDocument,""));

			xmlElem.SetAttributeDouble( "modulewidth",m_ModuleWidth);
			xmlElem.SetAttributeDouble( "moduleheight",m_ModuleHeight);

			return xmlElem;
		}
		public override void SetXmlElement(Excel.Xml.XmlElementPlus xmlElement)
		{
			// The base state is read from the first child, which GetXmlElement always appends
			// first.
			xmlElement.VerifyVersion(Version);

			Excel.Xml.XmlElementPlus listNode = xmlElement.FirstChild;

			base.SetXmlElement(listNode);

			m_ModuleWidth = xmlElement.GetAttributeDouble( "modulewidth");
			m_ModuleHeight = xmlElement.GetAttributeDouble( "moduleheight");

		}
		#endregion
		#region ""Constructor_mangle""
		public CBarCodePDF417()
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

			m_eObjType=EObjectType.TwoDBarcode_PDF417;

			// Module Height 0.090 inch, 2.286 mm
			m_ModuleHeight = 0.090 * dMultiplyFactor;

			// Width to 0.03 inch, 0.762 mm
			m_ModuleWidth = 0.03 * dMultiplyFactor;
			PercentageOverlap = 75;

			// Beam Diameter to 0.005 inch
			BeamWidth = 0.005 * dMultiplyFactor;
		}
		#endregion
		#region ""Variables""

		private double m_ModuleWidth;
		private double m_ModuleHeight;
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
		///  This property represents the Module Width of the CBarCodePDF417 object
		/// </summary>
		public double ModuleWidth
		{
			get
			{
				return m_ModuleWidth;
			}
			set
			{
				m_ModuleWidth = value;
			}
		}
		/// <summary>
		/// This property represents the Module Height of the CBarCodePDF417 Object
		/// </summary>
		public double ModuleHeight
		{
			get
			{
				return m_ModuleHeight;
			}
			set
			{
				m_ModuleHeight = value;
			}
		}
		#endregion
		#region ""Methods""
		/// <summary>
		/// This method returns the CBarodePDF417 Type
		/// </summary>
		public override int GetBarcodeType()
		{
			return 6;
		}
		/// <summary>
		/// This method retrieves CBarCodePDF417 Parameters to be used for printing the barcode
		/// </summary>
		public override string GetBarcodeString()
		{
			string barcodeString;

			// Sending current measures
			barcodeString = m_ModuleWidth.ToString("F4", CultureInfo.InvariantCulture) + "," + m_ModuleHeight.ToString("F4", CultureInfo.InvariantCulture) +
			                ",1,0,0,9,0," + BeamWidth.ToString("F4", CultureInfo.InvariantCulture) + ",";
			barcodeString += (IsInverted) ? "N," : "P,";
			string Sending_Unit_Type = "";

			switch (CBase.Units)
			{
				case EUnits.Inch:
					Sending_Unit_Type = "I,"; break;
				case EUnits.mm:
					Sending_Unit_Type = "M,"; break;
				default:
					Sending_Unit_Type = "I,"; break;
			}

			// Height and overlap follow the unit letter, and the data comes last.
			barcodeString = barcodeString + Sending_Unit_Type + Height.ToString("F4", CultureInfo.InvariantCulture) + "," +
			                PercentageOverlap.ToString("F4", CultureInfo.InvariantCulture) + "," + m_DataString.Value;
			return barcodeString;
		}
		/// <summary>
		/// This method returns the CBarCodePDF417 Parameters to be used for printing the barcode
		/// </summary>
		public string GetCommandString()
		{
			string barcodeString;


			barcodeString = m_ModuleWidth.ToString("F4", CultureInfo.InvariantCulture) + "," + m_ModuleHeight.ToString("F4", CultureInfo.InvariantCulture) +
			                ",1,0,0,9,0," + BeamWidth.ToString("F4", CultureInfo.InvariantCulture) + ",";
			barcodeString += (IsInverted) ? "N," : "P,";
			string Sending_Unit_Type = "";

			switch (CBase.Units)
			{
				case EUnits.Inch:
					Sending_Unit_Type = "I,"; break;
				case EUnits.mm:
					Sending_Unit_Type = "M,"; break;
				default:
					Sending_Unit_Type = "I,"; break;
			}

			barcodeString = barcodeString + Sending_Unit_Type + Height.ToString("F4", CultureInfo.InvariantCulture) + "," +
			                PercentageOverlap.ToString("F4", CultureInfo.InvariantCulture) + ",";

			return barcodeString;
		}

		/// <summary>
		/// This method sets the given data to CBarCodePDF417 Object
		/// </summary>
		public override bool SetData(string Data)
		{
			bool bRetVal = false;
			// The empty string is the only data refused.
			if (Data != "")
			{
				m_DataString.Value = Data;
				bRetVal = true;
			}
			return bRetVal;
		}
		/// <summary>
		/// This method converts all the measurement's in CBarCodePDF417 to inches
		/// </summary>
		public override void ToInch()
		{
			base.ToInch();
			// --- Converting the Modul Height and Module Width measures ---
			m_ModuleHeight /= 25.4;
			m_ModuleWidth /= 25.4;
		}
		/// <summary>
		/// This method converts all the measurement's in CBarCodePDF417 to millimeters
		/// </summary>
		public override void ToMM()
		{
			base.ToMM();
			// --- Converting the Modul Height and Module Width measures ---
			m_ModuleHeight *= 25.4;
			m_ModuleWidth *= 25.4;
		}
		#endregion

	}
}
