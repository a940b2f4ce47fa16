using System;

namespace TORMENEX
{
	/// <summary>
	/// This is the abstract base class for CBarCodeEAN13.
	/// </summary>
	[Serializable]
	abstract public class CBarCodeEAN13 : CBarCode
	{
		#region Serialize

		
		static int Version = 1;

		/// <summary>
		/// Writes a BarCodeEAN13 element with the base element as its first child, matching the
		/// FirstChild read in SetXmlElement.
		/// </summary>
		public override Excel.Xml.XmlElementPlus GetXmlElement(Excel.Xml.XmlDataDocumentPlus xmlDocument, String name)
		{
			Excel.Xml.XmlElementPlus xmlElem = xmlDocument.CreateElement("BarCodeEAN13",Version);

			xmlElem.AppendChild( base.GetXmlElement(xmlDocument,""));

			xmlElem.SetAttributeDouble( "barwidth",m_BarWidth);
			xmlElem.SetAttributeDouble( "guardheight",m_GuardHeight);
			xmlElem.SetAttributeInt( "noofquitebars",m_NoOfQuiteBars);

			return xmlElem;
		}
		public override void SetXmlElement(Excel.Xml.XmlElementPlus xmlElement)
		{
			xmlElement.VerifyVersion(Version);

			// The base state is read from the first child node, so the child order in
			// GetXmlElement must not change.
			Excel.Xml.XmlElementPlus listNode = xmlElement.FirstChild;

			base.SetXmlElement(listNode);

			m_BarWidth = xmlElement.GetAttributeDouble( "barwidth");
			m_GuardHeight = xmlElement.GetAttributeDouble( "guardheight");
			m_NoOfQuiteBars  = xmlElement.GetAttributeInt( "noofquitebars" );
		}
		#endregion
		#region ""Variables""
		private double m_BarWidth;			//x
		private double m_GuardHeight;		//y
		private int m_NoOfQuiteBars;		//N
		#endregion
		#region ""Properties""
		/// <summary>
		///  This property represents the Barcode Width of the CBarCodeEAN13 object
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
		///  This property represents the Guard Height of the CBarCodeEAN13 object
		/// </summary>
		public double GuardHeight
		{
			get
			{
				return m_GuardHeight;
			}
			set
			{
				// Shifts Height by the change in guard height so the difference between them is
				// kept. Example: guard 0.7 and height 0.6, new guard 0.9 gives height 0.8.
				Height = value - (m_GuardHeight - Height);	// maintain Height difference to Guard effect Height

				// The new guard height is kept only if it is still above Height; Height has
				// already changed either way.
				if ( Height < value )
					m_GuardHeight = value;
			}
		}

		/// <summary>
		///  This property represents the Number of quite bars of the CBarCodeEAN13 object
		/// </summary>
		public int NoOfQuiteBars
		{
			get
			{
				return m_NoOfQuiteBars;
			}
			set
			{
				// Only counts above 9 are accepted; smaller values are silently dropped.
				if (value > 9)
					m_NoOfQuiteBars = value;
			}
		}

		#endregion
		#region ""Constructor_mangle""
		public CBarCodeEAN13()
		{
			// Defaults are given in inches and multiplied by 25.4 when the units are millimetres.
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

			m_eObjType=EObjectType.CBarCode_EAN13;

			m_BarWidth = 0.025 * dMultiplyFactor;
			PercentageOverlap = 75;

			BeamWidth = 0.0025 * dMultiplyFactor;

			m_NoOfQuiteBars = 9;
			Height = 0.6 * dMultiplyFactor;
			m_GuardHeight = 0.7 * dMultiplyFactor;

			m_DataString.Value = "123456789123";
		}
		#endregion
		#region ""Methods""
		/// <summary>
		/// This method returns the CBarCodeEAN13 Type
		/// </summary>
		public override int GetBarcodeType()
		{
			return 8;
		}
		/// <summary>
		/// This method returns the CBarCodeEAN13 Parameters to print barcode
		/// </summary>
		public override string GetBarcodeString()
		{
			string barcodeString;

			double dBarWidth = m_BarWidth;
			double dDPI = BeamWidth;
			double dGuardHeight = m_GuardHeight;
			double dHeight = Height;

			// Magnification is bar width over beam width, rounded to a whole number. Example:
			// 0.025 / 0.0025 gives 10.
			double nMagnification = System.Math.Round( m_BarWidth / BeamWidth );

			// The positional field order must match what the print side expects: data, guard
			// height, height, bar width, quiet bars, magnification, beam width, inverted.
			barcodeString = "0," + m_DataString.Value + "," +
				dGuardHeight.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				dHeight.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				dBarWidth.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				m_NoOfQuiteBars.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," +
				nMagnification.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				dDPI.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + ",";

			string bIsInverted = IsInverted ? "1" : "0";

			barcodeString += bIsInverted;

			return barcodeString;

		}
		/// <summary>
		/// Gives the prefix and the fields after the data as two strings, so the caller supplies
		/// the data in between.
		/// </summary>
		public string[] GetCommandString()
		{
			double dBarWidth = m_BarWidth;
			double dDPI = BeamWidth;
			double dGuardHeight = m_GuardHeight;
			double dHeight = Height;

			double nMagnification = System.Math.Round( m_BarWidth / BeamWidth );

			String[] barcodeString = new String[2];
			barcodeString[0] =  "0,";

			barcodeString[1] =
				"," + dGuardHeight.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				dHeight.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				dBarWidth.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				m_NoOfQuiteBars.ToString() + "," +
				nMagnification.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + "," +
				dDPI.ToString("F4", System.Globalization.CultureInfo.InvariantCulture) + ",";

			string bIsInverted = IsInverted ? "1" : "0";

			barcodeString[1] += bIsInverted;

			return barcodeString;

		}

		/// <summary>
		/// This method sets the given data to CBarCodeEAN13 Object
		/// </summary>
		public override bool SetData(string Data)
		{
			bool bError = true;
			string szValidData = "1234567890";

			// check if the length of the given data is 12
			if(Data.Length != 12)
				bError = false;

			// check if characters are valid
			if(bError)
			{
				foreach(char ch in Data)
				{
					if(szValidData.IndexOf(ch) < 0)
					{
						bError = false;
						break;
					}
				}
			}
			if(bError)
				m_DataString.Value = Data;

			return bError;
		}

		/// <summary>
		/// This method returns the height of Guard of CBarCodeEAN13 Object
		/// </summary>
		public override double GetHeight()
		{
			// Overall height is the guard height, the taller of the two heights.
			return m_GuardHeight;
		}

		/// <summary>
		/// This method converts all the measure in CBarCodeEAN13 to inchs
		/// </summary>
		public override void ToInch()
		{
			base.ToInch();
			// --- Converting the m_BarWidth measures ---
			m_BarWidth /= 25.4;

			// --- Converting the Height measures ---
			m_GuardHeight /= 25.4;
		}

		/// <summary>
		/// This method converts all the measure in CBarCodeEAN13 to mm
		/// </summary>
		public override void ToMM()
		{
			// The base converts the shared measures first; bar width and guard height are
			// converted here.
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
