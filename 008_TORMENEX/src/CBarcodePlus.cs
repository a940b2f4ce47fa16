using System;
using System.Collections;
using Dradefen.Barcodes;

namespace TORMENEX
{
	/// <summary>
	/// This is abstract class for CBarcodePlus
	/// </summary>
	/// 

	[Serializable]
	abstract public class CBarcodePlus : CObject
	{
		#region Serialize

		
		static int Version = 1;

		public override Excel.Xml.XmlElementPlus GetXmlElement(Excel.Xml.XmlDataDocumentPlus xmlDocument, String name)
		{
			Excel.Xml.XmlElementPlus xmlElem = xmlDocument.CreateElement("BarcodePlus",Version);

			xmlElem.SetAttributeDouble( "start-x",m_dStartX);
			xmlElem.SetAttributeDouble( "start-y",m_dStartY);

			xmlElem.AppendChild(base.GetXmlElement(xmlDocument,""));

			xmlElem.AppendChild(bcEncodeData.GetXmlElement(xmlDocument,""));

			xmlElem.AppendChild(dWidth.GetXmlElement(xmlDocument,"Width"));
			xmlElem.AppendChild(dHeight.GetXmlElement(xmlDocument,"Height"));
			// The saved data string is refreshed from the encode data first, so the file holds
			// what is actually encoded, not an old copy.
			barcodeString.Value		= this.GetEncodeData().szString;
			// A variable name is saved only when nVariable is 1; otherwise an empty name is
			// written.
			barcodeString.Variable	= (this.GetEncodeData().nVariable == 1)? this.GetEncodeData().szVariableName : "";
			xmlElem.AppendChild(barcodeString.GetXmlElement(xmlDocument,"DataString"));

			return xmlElem;
		}
		public override void SetXmlElement(Excel.Xml.XmlElementPlus xmlElement)
		{
			xmlElement.VerifyVersion(Version);

			// Assumes the base element is the first child, which holds only if GetXmlElement
			// appends it before the other children.
			Excel.Xml.XmlElementPlus listNode = xmlElement.FirstChild;

			base.SetXmlElement(listNode);

			m_dStartX	= xmlElement.GetAttributeDouble( "start-x");
			m_dStartY = xmlElement.GetAttributeDouble( "start-y");

			dWidth.SetXmlElement( xmlElement.SelectSingleNode("Width") );
			dHeight.SetXmlElement( xmlElement.SelectSingleNode("Height") );
			barcodeString.SetXmlElement( xmlElement.SelectSingleNode("DataString") );

			bcEncodeData.SetXmlElement( xmlElement.SelectSingleNode("BCEncodeData") );

		}
		#endregion
		#region ""Class Variables""
		/// <summary>
		/// This Class Containes Cbarcodeencodedata
		/// </summary>
		private CBCEncodeData bcEncodeData;
		/// <summary>
		/// This variable represents width of CBarcode object
		/// </summary>
		CmpDouble	dWidth;
		/// <summary>
		/// This variable represents Height of CBarcode object
		/// </summary>
		CmpDouble dHeight;

		/// <summary>
		/// Contains Barcode String
		/// </summary>
		CmpString	barcodeString;
		/// <summary>
		/// This variable represents start x value of CbarcodePlus object
		/// </summary>
		private double	m_dStartX = 0;
		/// <summary>
		/// This variable represents start y Value of CbarcodePlus object
		/// </summary>
		private double	m_dStartY = 0;
		/// <summary>
		/// This variable contains logo
		/// </summary>
		private ArrayList barcodeLogo = null;
		#endregion
		#region ""Constructors""
		/// <summary>
		/// Default Constructor
		/// </summary>
		/// 
		public CBarcodePlus()
		{
			m_eObjType		= EObjectType.CBarcodePlus;

			this.Name			= "Barcode";
			dWidth			= new CmpDouble(0);
			dHeight			= new CmpDouble(0);
			barcodeString	= new CmpString("0123456789");
			bcEncodeData	= new CBCEncodeData();
		}
		#endregion
		#region ""Properties""
		/// <summary>
		/// This Property returns image index 
		/// </summary>
		/// 
		public override int ImageIndex
		{
			get
			{
				// Linear codes get image 36; the 2D types listed get 40.
				int nIndex = 36;

				switch (bcEncodeData.GetEncodeData().bcType)
				{
					case eBarcodeType.BCD_PDF417:
					case eBarcodeType.BCD_MAXICODE:
					case eBarcodeType.BCD_DATAMATRIX:
					case eBarcodeType.BCD_QRCODE:
						nIndex = 40; 
						break;
				}

				return nIndex;
			}
		}
		/// <summary>
		/// This Property set start x Value of the cbarcodeplus object
		/// </summary>
		public double StartX
		{
			get
			{
				return m_dStartX;
			}
			set
			{
				m_dStartX = value;
			}
		}
		/// <summary>
		/// This Property sets start y values of the cbarcodeplus object
		/// </summary>
		public double StartY
		{
			get
			{
				return m_dStartY;
			}
			set
			{
				m_dStartY = value;
			}
		}
		#endregion
		#region ""Methods""

		/// <summary>
		/// This Method sets the encodedata object
		/// </summary>
		public void SetEncodeData(EncodeData encodeData)
		{
			bcEncodeData.SetEncodeData(encodeData);
		}
		/// <summary>
		/// This method sets the variable of string
		/// </summary>
		public void SetVariable(CmpString  value)
		{
			bcEncodeData.SetVariable(value);
		}
		/// <summary>
		/// This method retrieves encodedata object
		/// </summary>
		public EncodeData GetEncodeData()
		{
			return bcEncodeData.GetEncodeData();
		}
		/// <summary>
		/// This method represents Width of CBarcode Object
		/// </summary>
		public CmpDouble Width
		{
			get
			{
				return dWidth;
			}
			set
			{
				dWidth = value;
			}
		}
		/// <summary>
		/// This Method represents Height of cbarcode object
		/// </summary>
		public CmpDouble	Height
		{
			get
			{
				return dHeight;
			}
			set
			{
				dHeight = value;
				// Setting Height also passes the value to the encode data so the two stay in step.
				bcEncodeData.SetHeight(dHeight.Value);
			}
		}
		/// <summary>
		/// This method represents String of cbarcode Object
		/// </summary>
		public CmpString DataString
		{
			get
			{
				return barcodeString;
			}
			set
			{
				barcodeString = value;
				// The new data is also sent to the encode data so the barcode that gets generated
				// matches it.
				bcEncodeData.SetDataString(barcodeString.Value);
			}
		}
		
		/// <summary>
		/// property BarcodeLogo 
		/// </summary>
		public ArrayList BarcodeLogo
		{
			get {return barcodeLogo;}
			set {barcodeLogo = value;}
		}
		/// <summary>
		/// This method converts the object to inches
		/// </summary>
		public override void ToInch()
		{
			// The generator converts the encode data's measures; the result is stored back before
			// this object's own sizes are converted.
			BarcodeGenerator bcGenerator = new BarcodeGenerator();
			EncodeData encData = bcEncodeData.GetEncodeData();
			string[] strPath = new string[0];

			bcGenerator.Initialize(encData,eBarcodeUnits.BCD_METRIC,strPath);
			bcGenerator.SwitchUnits(ref encData, eBarcodeUnits.BCD_ENGLISH);
			bcEncodeData.SetEncodeData(encData);

			base.ToInch();
			dWidth.ToInch();
			dHeight.ToInch();	
		}
		/// <summary>
		/// This method converts the object to millimeters
		/// </summary>
		public override void ToMM()
		{
			BarcodeGenerator bcGenerator = new BarcodeGenerator();
			EncodeData encData = bcEncodeData.GetEncodeData();
			string[] strPath = new string[0];

			// The generator is started in inches before it switches to millimetres.
			bcGenerator.Initialize(encData,eBarcodeUnits.BCD_ENGLISH, strPath);
			bcGenerator.SwitchUnits(ref encData, eBarcodeUnits.BCD_METRIC);
			bcEncodeData.SetEncodeData(encData);

			base.ToMM();
			dWidth.ToMM();
			dHeight.ToMM();	
		}
		#endregion
	}
}
