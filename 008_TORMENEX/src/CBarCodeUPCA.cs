using System;

namespace TORMENEX
{
	/// <summary>
	/// This is the abstract base class for CBarCodeUPCA.
	/// </summary>
	[Serializable]
	abstract public class CBarCodeUPCA : CBarCode
	{
		#region Serialize

		
		static int Version = 1;

		/// <summary>
		/// Writes a BarCodeUPCA element whose first child is the base element, so SetXmlElement can
		/// read the base state back from FirstChild.
		/// </summary>
		public override Excel.Xml.XmlElementPlus GetXmlElement(Excel.Xml.XmlDataDocumentPlus xmlDocument, String name)
		{
			Excel.Xml.XmlElementPlus xmlElem = xmlDocument.CreateElement("BarCodeUPCA",Version);

			xmlElem.AppendChild( base.GetXmlElement(xmlDocument,""));

			xmlElem.SetAttributeDouble( "barwidth",m_BarWidth);
			xmlElem.SetAttributeDouble( "guardheight",m_GuardHeight);
			xmlElem.SetAttributeInt( "noofquitebars",m_NoOfQuiteBars);

			return xmlElem;
		}
		public override void SetXmlElement(Excel.Xml.XmlElementPlus xmlElement)
		{
			// Checks the stored version against this class's Version before any field is read.
			xmlElement.VerifyVersion(Version);

			// Relies on the base element being the first child, as GetXmlElement appends it before
			// anything else.
			Excel.Xml.XmlElementPlus listNode = xmlElement.FirstChild;

			base.SetXmlElement(listNode);

			m_BarWidth = xmlElement.GetAttributeDouble( "barwidth");
			m_GuardHeight = xmlElement.GetAttributeDouble( "guardheight");
			m_NoOfQuiteBars  = xmlElement.GetAttributeInt( "noofquitebars" );
		}
		#endregion
		#region ""Variables""
		
		private double m_BarWidth;			// x
		private double m_GuardHeight;		// y
		private int m_NoOfQuiteBars;		// N
		#endregion
		#region ""Properties""
		/// <summary>
		///  This property represents the Barcode Width of the CBarCodeUPCA object
		/// </summary>
		public double BarWidth
		{
			get
			{
				return m_BarWidth;
			}
			set
			{
				m_BarWidth = value;
			}
		}

		/// <summary>
		///  This property represents the Guard Height of the CBarCodeUPCA object
		/// </summary>
		public double GuardHeight
		{
			get
			{
				return m_GuardHeight;
			}
			set
			{
				// Moves Height by the same amount as the guard height so the gap between them
				// stays fixed. Example: guard 0.6 and height 0.5, new guard 0.8 gives height 0.7.
				Height = value - (m_GuardHeight - Height);	// maintain Height difference to Guard effect Height

				// The guard height is stored only when it stays above the bar height after the
				// shift; otherwise Height changes but the guard keeps its old value.
				if ( Height < value )
					m_GuardHeight = value;
			}
		}

		/// <summary>
		///  This property represents the Number of quite bars of the CBarCodeUPCA object
		/// </summary>
		public int NoOfQuiteBars
		{
			get
			{
				return m_NoOfQuiteBars;
			}
			set
			{
				// Values of 9 or less are ignored, though the constructor starts the count at 9.
				if (value > 9)
					m_NoOfQuiteBars = value;
			}
		}
		#endregion
		#region ""Constructor_mangle""
		public CBarCodeUPCA()
		{
			// The default sizes below are in inches and are scaled to the current units. Example:
			// 0.025 inch bar width becomes 0.635 in millimetres.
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
			m_eObjType=EObjectType.CBarCode_UPC_A;

			m_BarWidth = 0.025 * dMultiplyFactor;
			PercentageOverlap = 75;

			BeamWidth = 0.0025 * dMultiplyFactor;

			m_NoOfQuiteBars = 9;
			Height = 0.5 * dMultiplyFactor;
			m_GuardHeight = 0.6 * dMultiplyFactor;

			m_DataString.Value = "1234567891";

		}
		#endregion
		#region ""Methods""
		/// <summary>
		/// This method returns the CBarCodeUPCA Type
		/// </summary>
		public override int GetBarcodeType()
		{
			return 7;
		}
		/// <summary>
		/// This method returns the CBarCodeUPCA Parameters to print barcode
		/// </summary>
		public override string GetBarcodeString()
		{
			string barcodeString;

			// Magnification is the bar width in beam widths, rounded. Example: 0.025 / 0.0025
			// gives 10.
			double nMagnification = System.Math.Round( m_BarWidth / BeamWidth );

			// Fields are sent in a fixed order (data, guard height, height, bar width, quiet bars,
			// magnification, beam width, inverted flag) that the printer side reads by position.
			barcodeString = "0," + m_DataString.Value + "," +
				m_GuardHeight.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				Height.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				m_BarWidth.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				m_NoOfQuiteBars.ToString() + "," +
				nMagnification.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				BeamWidth.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + ",";

			string bIsInverted = IsInverted ? "1" : "0";

			barcodeString += bIsInverted;

			return barcodeString;

		}
		/// <summary>
		/// Returns the same fields as GetBarcodeString split around the data, so the caller can
		/// insert the data between the two parts.
		/// </summary>
		public string[] GetCommandString()
		{
			double nMagnification = System.Math.Round( m_BarWidth / BeamWidth );

			String[] barcodeString = new String[2];
			barcodeString[0] =  "0,";

			barcodeString[1] = "," +
				m_GuardHeight.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				Height.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				m_BarWidth.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				m_NoOfQuiteBars.ToString() + "," +
				nMagnification.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				BeamWidth.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + ",";

			String bIsInverted = IsInverted ? "1" : "0";

			barcodeString[1] += bIsInverted;

			return barcodeString;
		}

		/// <summary>
		/// This method sets the given data to CBarCodeUPCA Object
		/// </summary>
		public override bool SetData(string Data)
		{
			bool bError = true;
			string szValidData = "1234567890";

			// check if the length of the given data is 10
			if (Data.Length != 10)
				bError = false;

			// check if characters are valid
			if (bError)
			{
				foreach (char ch in Data)
				{
					if (szValidData.IndexOf(ch) < 0)
					{
						bError = false;
						break;
					}
				}
			}
			if (bError)
				m_DataString.Value = Data;

			return bError;
		}

		/// <summary>
		/// This method returns the height of Guard of CBarCode Object
		/// </summary>
		public override double GetHeight()
		{
			// The guard bars are the tallest part, so they give the overall height.
			return m_GuardHeight;
		}

		/// <summary>
		/// This method converts all the measure in CBarCodeUPCA to inchs
		/// </summary>
		public override void ToInch()
		{
			// The base converts its own measures, such as Height and BeamWidth; this class
			// converts only its own fields.
			base.ToInch();
			// --- Converting the m_BarWidth measures ---
			m_BarWidth /= 25.4;

			// --- Converting the Height measures ---
			m_GuardHeight /= 25.4;
		}

		/// <summary>
		/// This method converts all the measure in CBarCodeUPCA to mm
		/// </summary>
		public override void ToMM()
		{
			base.ToMM();
			// --- Converting the m_BarWidth measures ---
			m_BarWidth *= 25.4;

			// --- Converting the Height measures ---
			m_GuardHeight *= 25.4;
		}

		public override double MarginLeft
		{
			get
			{
				// The quiet zone on each side is one bar width per quiet bar. Example: 9 × 0.025
				// gives 0.225 inch.
				return BarWidth * m_NoOfQuiteBars;
			}
		}

		public override double MarginRight
		{
			get
			{
				return BarWidth * m_NoOfQuiteBars;
			}
		}
		#endregion

	}
}
