/*
 * Wraps a barcode library EncodeData structure. Callers can set its width, height, variable and
 * text, and the class saves every field to an XML element and loads it back. GetXmlElement writes
 * the scalar fields as attributes on a "BCEncodeData" element. It adds two blocks of attributes
 * only when the element version is 3 or 4 and above. The bar and space size arrays go into
 * "BarSizes" and "SpaceSizes" child elements as comma-separated text. SetXmlElement reads the same
 * names in the same shape, and takes the variable name from a "DataString" node under the parent
 * element.
 */
using System;
using System.Globalization;
        using Excel.Xml;
        using Dradefen.Barcodes;
		namespace TORMENEX
		{

		/// <summary>
		/// Holds structure EncodeData to be stored within CBarCode objects.
		/// </summary>
		[Serializable]
		public class CBCEncodeData: IXmlElementPlus
		{
			
			#region *************************fields*************************

			/// <summary>
			/// The single structure every setter, getter and XML method works on; SetEncodeData
			/// swaps it out as a whole, so changes made earlier through the setters are then gone.
			/// </summary>
			private Dradefen.Barcodes.EncodeData encodeData;
			#endregion 
			#region **********************constructors**********************
			/// <summary>
			///  object constructor
			/// </summary>
			public  CBCEncodeData()
			{
				// A fresh structure with the library's own defaults; these are what GetXmlElement
				// writes for any field that is never set.
				encodeData = new Dradefen.Barcodes.EncodeData();
			}
			#endregion

			#region **********************public methods*********************

			/// <summary>
			/// The test reads the current width, not the argument. Once dBCWidth is -1 it stays -1
			/// for every later call: with -1 held, SetWidth(25) keeps -1, while with 10 held,
			/// SetWidth(25) stores 25.
			/// </summary>
			public void SetWidth(double width)
			{
				// A width of -1 is kept - the barcode 
				// will then autosize to the final encoded 
				// text width
				encodeData.dBCWidth = encodeData.dBCWidth == -1 ? -1 : width;
			}

			/// <summary>
			/// Stored as given, with no range check, and written to the "height" attribute on save.
			/// </summary>
			public void SetHeight(double height)
			{
				encodeData.dBCHeight = height;
			}

			/// <summary>
			/// Sets the flag and the name as a pair so they never disagree; SetXmlElement applies
			/// the same rule when it loads.
			/// </summary>
			public void SetVariable(CmpString value)
			{
				// An empty variable name gives 0. Any other value gives 1, including null, because
				// null does not compare equal to "".
				encodeData.nVariable = value.Variable == "" ? 0 : 1;
				encodeData.szVariableName = value.Variable;
			}

			/// <summary>
			/// For dynamic barcodes when the text may be updated
			/// to the EncodeData structure.
			/// </summary>
			/// <param name="dataString"></param>
			public void SetDataString(string dataString)
			{
				// Replaces only the text to encode, leaving every other setting alone; it is saved
				// as the "string" attribute.
				encodeData.szString = dataString;
			}

			/// <summary>
			/// Replaces the whole structure, so any width, height or variable set before this call
			/// is lost.
			/// </summary>
			public void SetEncodeData(Dradefen.Barcodes.EncodeData encodeData)
			{
				this.encodeData = encodeData;
			}

			/// <summary>
			/// Hands back the held structure, which GetXmlElement and SetXmlElement also read and
			/// fill.
			/// </summary>
			public Dradefen.Barcodes.EncodeData GetEncodeData()
			{
				return this.encodeData;
			}
			#endregion
			#region ***********************IPersistable members**********

			/// <summary>
			/// Builds the element in a fixed order: base attributes, a version 3 block, a version 4
			/// block, then the two size arrays as child elements. The version checks use the
			/// element's Version, which CreateElement receives from this class's Version field.
			/// Attribute names here must match the keys SetXmlElement reads, or the values will not
			/// load back.
			/// </summary>
			public virtual XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
			{
				// Create BCEncodeData element
				XmlElementPlus xmlElement = xmlDocument.CreateElement("BCEncodeData",Version);
				// These attributes are written at every version, and SetXmlElement reads them
				// without a version check.
				xmlElement.SetAttributeDouble("height", this.encodeData.dBCHeight);
				// A width of -1 is saved as it is, so the marker set by SetWidth survives a save
				// and load.
				xmlElement.SetAttributeDouble("width", this.encodeData.dBCWidth);
				xmlElement.SetAttributeDouble("beamdiameter", this.encodeData.dBeamDiameter);
				xmlElement.SetAttributeDouble("percentageoverlap", this.encodeData.dPercentageOverlap);
				xmlElement.SetAttributeDouble("modulewidth", this.encodeData.dNarrowBarWidth);
				xmlElement.SetAttributeDouble("moduleheight", this.encodeData.dModuleHeight);
				xmlElement.SetAttributeDouble("spacewidth", this.encodeData.dNarrowSpaceWidth);
				xmlElement.SetAttributeDouble("notchheight", this.encodeData.dNotchHeight);
				xmlElement.SetAttributeDouble("borderwidth", this.encodeData.dBorderWidth);
				xmlElement.SetAttributeDouble("dspare2", this.encodeData.dSpare2);
				xmlElement.SetAttributeDouble("dspare3", this.encodeData.dSpare3);
				xmlElement.SetAttributeDouble("dspare4", this.encodeData.dSpare4);
				// Integer flags and counts. nParityByte is written through SetAttributeInt and
				// cast back to sbyte on load.
				xmlElement.SetAttributeInt("negativepolarity", this.encodeData.nNegativePolarity);
				xmlElement.SetAttributeInt("quitezones", this.encodeData.nQuiteZones);
				xmlElement.SetAttributeInt("filltype", this.encodeData.nFillType);
				xmlElement.SetAttributeInt("datamatrixrectangular", this.encodeData.nDataMatrixrectangular);
				xmlElement.SetAttributeInt("translateesc", this.encodeData.nTranslateEsc);
				xmlElement.SetAttributeInt("pdf417rows", this.encodeData.nPDF417Rows);
				xmlElement.SetAttributeInt("pdf417cols", this.encodeData.nPDF417Cols);
				xmlElement.SetAttributeInt("pdf417eclevel", this.encodeData.nPDF417ECLevel);
				xmlElement.SetAttributeInt("pdf417segmentindex", this.encodeData.nPDF417SegmentIndex);
				xmlElement.SetAttributeInt("pdf417lastsymbol", this.encodeData.nPDF417LastSymbol);
				xmlElement.SetAttributeInt("pdf417segmentcount", this.encodeData.nPDF417SegmentCount);
				xmlElement.SetAttributeInt("pdf417timestamp", this.encodeData.nPDF417TimeStamp);
				xmlElement.SetAttributeInt("pdf417filesize", this.encodeData.nPDF417FileSize);
				xmlElement.SetAttributeInt("pdf417checksum", this.encodeData.nPDF417Checksum);
				xmlElement.SetAttributeInt("pdf417macroused", this.encodeData.nPDF417MacroUsed);
				xmlElement.SetAttributeInt("structappendindex", this.encodeData.nStructAppendIndex);
				xmlElement.SetAttributeInt("structappendtotal", this.encodeData.nStructAppendTotal);
				xmlElement.SetAttributeInt("structappendfileid", this.encodeData.nStructAppendFileID);
				xmlElement.SetAttributeInt("structuredappendused", this.encodeData.nStructuredAppendUsed);
				xmlElement.SetAttributeInt("paritybyte", this.encodeData.nParityByte);
				xmlElement.SetAttributeInt("nspare2", this.encodeData.nSpare2);
				xmlElement.SetAttributeInt("nspare3", this.encodeData.nSpare3);
				xmlElement.SetAttributeInt("nspare4", this.encodeData.nSpare4);
				// The first three are already enum-typed. The DataMatrix and QR fields below are
				// boxed with (Enum) so the same SetAttributeEnum call can take them, and on load
				// they are cast back to their own enum types.
				xmlElement.SetAttributeEnum("bctype", this.encodeData.bcType);
				xmlElement.SetAttributeEnum("bcsubtype", this.encodeData.bcSubType);
				xmlElement.SetAttributeEnum("bccdmethod", this.encodeData.bcCDMethod);
				xmlElement.SetAttributeEnum("datamatrixsize", (Enum)this.encodeData.nDataMatrixSize);
				xmlElement.SetAttributeEnum("datamatrixformat", (Enum)this.encodeData.nDataMatrixFormat);
				xmlElement.SetAttributeEnum("qrcodesize", (Enum)this.encodeData.nQRCodeSize);
				xmlElement.SetAttributeEnum("qrformat", (Enum)this.encodeData.nQRFormat);
				xmlElement.SetAttributeEnum("qreclevel", (Enum)this.encodeData.nQRECLevel);
				xmlElement.SetAttributeEnum("qrmask", (Enum)this.encodeData.nQRMask);
				// Text fields are written at every version with no null check, unlike the later
				// string blocks.
				xmlElement.SetAttributeString("string", this.encodeData.szString);
				xmlElement.SetAttributeString("pdf417fileid", this.encodeData.szPDF417FileID);
				xmlElement.SetAttributeString("pdf417filename", this.encodeData.szPDF417FileName);
				xmlElement.SetAttributeString("pdf417sender", this.encodeData.szPDF417Sender);
				xmlElement.SetAttributeString("addressee", this.encodeData.szAddressee);
				xmlElement.SetAttributeString("qrfmtappindicator", this.encodeData.szQRFmtAppIndicator);
				
				// New fields for version 3.2.0 used for logos
				// in Micropdf417 and QRCode 2005
				if (xmlElement.Version >= 3)
				{
					// This block is written only when the element version is 3 or higher, and
					// SetXmlElement reads it under the same condition.
					xmlElement.SetAttributeDouble("dspare5", this.encodeData.dSpare5);
					xmlElement.SetAttributeDouble("dspare6", this.encodeData.dSpare6);
					xmlElement.SetAttributeDouble("dspare7", this.encodeData.dSpare7);
					xmlElement.SetAttributeDouble("dspare8", this.encodeData.dSpare8);
					xmlElement.SetAttributeInt("nspare5", this.encodeData.nSpare5);
					xmlElement.SetAttributeInt("nspare6", this.encodeData.nSpare6);
					xmlElement.SetAttributeInt("nspare7", this.encodeData.nSpare7);
					xmlElement.SetAttributeInt("nspare8", this.encodeData.nSpare8);
					xmlElement.SetAttributeInt("autoincrement", this.encodeData.nAutoIncrement);
					xmlElement.SetAttributeInt("incrementby", this.encodeData.nIncrementBy);
					// These values are cast to int for SetAttributeInt, while SetXmlElement
					// assigns the GetAttributeInt results straight back.
					xmlElement.SetAttributeInt("isuidcode",		(int)this.encodeData.nIsUIDCode);
					xmlElement.SetAttributeInt("uidconstruct", (int)this.encodeData.nUIDConstruct);
					xmlElement.SetAttributeInt("uidformat",		(int)this.encodeData.nUIDFormat);
					xmlElement.SetAttributeInt("eidvariable",	(int)this.encodeData.Field1Variable);
					xmlElement.SetAttributeInt("partnumbervariable", (int)this.encodeData.Field2Variable);
					xmlElement.SetAttributeInt("serialnumbervariable", (int)this.encodeData.nSerialNumberVariable);
					// Each of these strings is written only when it is not null, so a null field
					// leaves no attribute. SetXmlElement still asks for every one of these names.
					if(this.encodeData.Field1Data != null)
						xmlElement.SetAttributeString("eidnumber", this.encodeData.Field1Data);
					if(this.encodeData.Field2Data != null)
						xmlElement.SetAttributeString("partnumber", this.encodeData.Field2Data);
					if(this.encodeData.szSerialNumber != null)
						xmlElement.SetAttributeString("serialnumber", this.encodeData.szSerialNumber);
					if(this.encodeData.Field1DI != null)
						xmlElement.SetAttributeString("eidnumberdi", this.encodeData.Field1DI);
					if(this.encodeData.Field2DI != null)
						xmlElement.SetAttributeString("partnumberdi", this.encodeData.Field2DI);
					if(this.encodeData.szSerialNumberDI != null)
						xmlElement.SetAttributeString("serialnumberdi", this.encodeData.szSerialNumberDI);
					if(this.encodeData.szAutoIncMask != null)
						xmlElement.SetAttributeString("autoincmask", this.encodeData.szAutoIncMask);
					if(this.encodeData.szSerialNumberOutVar != null)
						xmlElement.SetAttributeString("serialnumberoutvar", this.encodeData.szSerialNumberOutVar);
				}

				// New fields for version 4.3.0 used for indexed barcode data
				// These fields will only be present for files saved with ver 4 or later
				if (xmlElement.Version >= 4)
				{
					// This block is written only at version 4 and above and holds the Field3 to
					// Field6 data. It follows the same pattern as the version 3 block: integers
					// always, strings only when not null.
					xmlElement.SetAttributeInt("field3variable", this.encodeData.Field3Variable);
					xmlElement.SetAttributeInt("field4variable", this.encodeData.Field4Variable);
					xmlElement.SetAttributeInt("field5variable", this.encodeData.Field5Variable);
					xmlElement.SetAttributeInt("field6variable", this.encodeData.Field6Variable);
					if(this.encodeData.Field3Data != null)
						xmlElement.SetAttributeString("field3data", this.encodeData.Field3Data);
					if(this.encodeData.Field4Data != null)
						xmlElement.SetAttributeString("field4data", this.encodeData.Field4Data);
					if(this.encodeData.Field5Data != null)
						xmlElement.SetAttributeString("field5data", this.encodeData.Field5Data);	
					if(this.encodeData.Field6Data != null)
						xmlElement.SetAttributeString("field6data", this.encodeData.Field6Data);
					if(this.encodeData.Field3DI != null)
						xmlElement.SetAttributeString("field3di", this.encodeData.Field3DI);
					if(this.encodeData.Field4DI != null)
						xmlElement.SetAttributeString("field4di", this.encodeData.Field4DI);
					if(this.encodeData.Field5DI != null)
						xmlElement.SetAttributeString("field5di", this.encodeData.Field5DI);
					if(this.encodeData.Field6DI != null)
						xmlElement.SetAttributeString("field6di", this.encodeData.Field6DI);
					xmlElement.SetAttributeInt("autoincrement1", this.encodeData.AutoIncrement1);
					xmlElement.SetAttributeInt("autoincrement2", this.encodeData.AutoIncrement2);
					xmlElement.SetAttributeInt("autoincrement3", this.encodeData.AutoIncrement3);
					xmlElement.SetAttributeInt("autoincrement4", this.encodeData.AutoIncrement4);
					xmlElement.SetAttributeInt("autoincrement5", this.encodeData.AutoIncrement5);
					xmlElement.SetAttributeInt("autoincrement6", this.encodeData.AutoIncrement6);
				}
				
				// The size arrays go into child elements rather than attributes; SetXmlElement
				// finds them by the names "BarSizes" and "SpaceSizes".
				XmlElementPlus xmlBarSizesElement =  xmlDocument.CreateElement("BarSizes", Version);
				// The array is joined by ToStringEx; for example {0.5, 1, 2} becomes "0.5,1,2".
				xmlBarSizesElement.SetAttributeString("barsizes", this.ToStringEx(this.encodeData.dBarSizes));
				xmlElement.AppendChild(xmlBarSizesElement);

				XmlElementPlus xmlSpaceSizesElement =  xmlDocument.CreateElement("SpaceSizes", Version);
				xmlSpaceSizesElement.SetAttributeString("spacesizes", this.ToStringEx(this.encodeData.dSpaceSizes));
				xmlElement.AppendChild(xmlSpaceSizesElement);
				return xmlElement;
			}

			/// <summary>
			/// Joins the values with a comma after each one except the last, so an empty array
			/// gives "" and {3} gives "3". The invariant culture always uses '.' as the decimal
			/// point. Under a culture that uses ',' for decimals, 0.5 would otherwise print as
			/// "0,5" and break the comma separation.
			/// </summary>
			private string ToStringEx(double[] data)
			{
				string sData = "";

				// The string is rebuilt on every pass; for the fixed-length size arrays this stays
				// small.
				for (int i = 0; i < data.Length; i++)
				{
					if (i == data.Length -1)
						sData += data[i].ToString(CultureInfo.InvariantCulture);
					else
						sData = sData + data[i].ToString(CultureInfo.InvariantCulture) + ",";
				}

				return sData;
			}

			/// <summary>
			/// Always returns exactly 26 values taken from the first 26 comma-separated pieces, and
			/// ignores any extra pieces. With fewer pieces the loop indexes past the split array
			/// and throws: "1,2" splits into 2 pieces, and i = 2 fails. An empty or non-numeric
			/// piece makes double.Parse throw.
			/// </summary>
			private double[] ToDoubleArray(string sData)
			{
				// The length is fixed here and does not depend on the input, so a saved array
				// shorter than 26 cannot be loaded.
				double[] szDouble = new double[26];    // BARSIZES, SPACESIZES are fixed length

				string[] szSeparatedStr = sData.Split(new char[] {','});

				for (int i = 0; i < szDouble.Length; i++)
				{
					// Parses with the invariant culture to match ToStringEx, so a file written
					// under one locale reads the same under another.
					szDouble[i] = double.Parse(szSeparatedStr[i], CultureInfo.InvariantCulture);
				}
				return szDouble;
			}
			
			/// <summary>
			/// Fills the structure in place from the element. Fields in version blocks newer than
			/// the element's own version are not touched and keep whatever the structure held
			/// before the call. The element must have a parent whose "DataString" child carries the
			/// variable name. It must also have "BarSizes" and "SpaceSizes" children, each holding
			/// at least 26 values.
			/// </summary>
			public virtual void SetXmlElement(XmlElementPlus xmlElement)
			{
                // Called before any field is read, with the class Version that GetXmlElement also
                // uses.
                xmlElement.VerifyVersion(Version);
				this.encodeData.dBCHeight = xmlElement.GetAttributeDouble("height");
				this.encodeData.dBCWidth = xmlElement.GetAttributeDouble("width");
				this.encodeData.dBeamDiameter = xmlElement.GetAttributeDouble("beamdiameter");
				this.encodeData.dPercentageOverlap = xmlElement.GetAttributeDouble("percentageoverlap");
				this.encodeData.dNarrowBarWidth = xmlElement.GetAttributeDouble("modulewidth");
				this.encodeData.dModuleHeight = xmlElement.GetAttributeDouble("moduleheight");
				this.encodeData.dNarrowSpaceWidth = xmlElement.GetAttributeDouble("spacewidth");
				this.encodeData.dNotchHeight = xmlElement.GetAttributeDouble("notchheight");
				this.encodeData.dBorderWidth = xmlElement.GetAttributeDouble("borderwidth");
				this.encodeData.dSpare2 = xmlElement.GetAttributeDouble("dspare2");
				this.encodeData.dSpare3 = xmlElement.GetAttributeDouble("dspare3");
				this.encodeData.dSpare4 = xmlElement.GetAttributeDouble("dspare4");
				this.encodeData.nNegativePolarity = xmlElement.GetAttributeInt("negativepolarity");
				this.encodeData.nQuiteZones = xmlElement.GetAttributeInt("quitezones");
				this.encodeData.nFillType = xmlElement.GetAttributeInt("filltype");
				this.encodeData.nDataMatrixrectangular = xmlElement.GetAttributeInt("datamatrixrectangular");
				this.encodeData.nTranslateEsc = xmlElement.GetAttributeInt("translateesc");
				this.encodeData.nPDF417Rows = xmlElement.GetAttributeInt("pdf417rows");
				this.encodeData.nPDF417Cols = xmlElement.GetAttributeInt("pdf417cols");
				this.encodeData.nPDF417ECLevel = xmlElement.GetAttributeInt("pdf417eclevel");
				this.encodeData.nPDF417SegmentIndex = xmlElement.GetAttributeInt("pdf417segmentindex");
				this.encodeData.nPDF417LastSymbol = xmlElement.GetAttributeInt("pdf417lastsymbol");
				this.encodeData.nPDF417SegmentCount = xmlElement.GetAttributeInt("pdf417segmentcount");
				this.encodeData.nPDF417TimeStamp = xmlElement.GetAttributeInt("pdf417timestamp");
				this.encodeData.nPDF417FileSize = xmlElement.GetAttributeInt("pdf417filesize");
				this.encodeData.nPDF417Checksum = xmlElement.GetAttributeInt("pdf417checksum");
				this.encodeData.nPDF417MacroUsed = xmlElement.GetAttributeInt("pdf417macroused");
				this.encodeData.nStructAppendIndex = xmlElement.GetAttributeInt("structappendindex");
				this.encodeData.nStructAppendTotal = xmlElement.GetAttributeInt("structappendtotal");
				this.encodeData.nStructAppendFileID = xmlElement.GetAttributeInt("structappendfileid");
				this.encodeData.nStructuredAppendUsed = xmlElement.GetAttributeInt("structuredappendused");
				// serialise CmpVariable & retire this.encodeData.szVariableName
				CmpString csVariableName = new CmpString("");
				// The variable name is not read from this element's attributes, since
				// GetXmlElement writes none. It comes from the "DataString" node under the parent
				// element and is parsed by a CmpString. Without a parent, or a parent that is not
				// an XmlElementPlus, this line fails.
				csVariableName.SetXmlElement(((XmlElementPlus)xmlElement.ParentNode).SelectSingleNode("DataString"));
				// Sets the name and the flag together, using the same empty-string rule as
				// SetVariable.
				this.encodeData.szVariableName = csVariableName.Variable;
				this.encodeData.nVariable = csVariableName.Variable == "" ? 0 : 1;
				// The int read back is narrowed to sbyte. In the default unchecked context, a
				// stored 200 would come back as -56.
				this.encodeData.nParityByte = (sbyte)xmlElement.GetAttributeInt("paritybyte");
				this.encodeData.nSpare2 = xmlElement.GetAttributeInt("nspare2");
				this.encodeData.nSpare3 = xmlElement.GetAttributeInt("nspare3");
				this.encodeData.nSpare4 = xmlElement.GetAttributeInt("nspare4");
				// Each enum read passes the field's current type and current name. The value held
				// before the call is therefore what GetAttributeEnum receives as its default.
				this.encodeData.bcType = (eBarcodeType)xmlElement.GetAttributeEnum("bctype", this.encodeData.bcType.GetType(), this.encodeData.bcType.ToString());
				this.encodeData.bcSubType = (eBarcodeSubType)xmlElement.GetAttributeEnum("bcsubtype", this.encodeData.bcSubType.GetType(), this.encodeData.bcSubType.ToString());
				this.encodeData.bcCDMethod = (eCheckDigitMethod)xmlElement.GetAttributeEnum("bccdmethod", this.encodeData.bcCDMethod.GetType(), this.encodeData.bcCDMethod.ToString());
				this.encodeData.nDataMatrixSize = (eDataMatrixSizes)xmlElement.GetAttributeEnum("datamatrixsize", this.encodeData.nDataMatrixSize.GetType(), this.encodeData.nDataMatrixSize.ToString());
				this.encodeData.nDataMatrixFormat = (eDataMatrixFormat)xmlElement.GetAttributeEnum("datamatrixformat", this.encodeData.nDataMatrixFormat.GetType(), this.encodeData.nDataMatrixFormat.ToString());
				this.encodeData.nQRCodeSize = (eQRSizes)xmlElement.GetAttributeEnum("qrcodesize", this.encodeData.nQRCodeSize.GetType(), this.encodeData.nQRCodeSize.ToString());
				this.encodeData.nQRFormat = (eQRFormat)xmlElement.GetAttributeEnum("qrformat", this.encodeData.nQRFormat.GetType(), this.encodeData.nQRFormat.ToString());
				this.encodeData.nQRECLevel = (eQRECLevel)xmlElement.GetAttributeEnum("qreclevel", this.encodeData.nQRECLevel.GetType(), this.encodeData.nQRECLevel.ToString());
				this.encodeData.nQRMask = (eQRMask)xmlElement.GetAttributeEnum("qrmask", this.encodeData.nQRMask.GetType(), this.encodeData.nQRMask.ToString());
				// Text fields are read at every version, matching the unconditional writes in
				// GetXmlElement.
				this.encodeData.szString = xmlElement.GetAttributeString("string");
				this.encodeData.szPDF417FileID = xmlElement.GetAttributeString("pdf417fileid");
				this.encodeData.szPDF417FileName = xmlElement.GetAttributeString("pdf417filename");
				this.encodeData.szPDF417Sender = xmlElement.GetAttributeString("pdf417sender");
				this.encodeData.szAddressee = xmlElement.GetAttributeString("addressee");
				this.encodeData.szQRFmtAppIndicator = xmlElement.GetAttributeString("qrfmtappindicator");

				// New fields for version 3.2.0 used for logos
				// in Micropdf417 and QRCode 2005
				// These fields will only be deserilaized for files saved with ver 3 or later
				if (xmlElement.Version >= 3)
				{
					// This block is read only for elements at version 3 or above. An older element
					// leaves these fields, including the UID and serial number data, as they were.
					this.encodeData.dSpare5 = xmlElement.GetAttributeDouble("dspare5");
					this.encodeData.dSpare6 = xmlElement.GetAttributeDouble("dspare6");
					this.encodeData.dSpare7 = xmlElement.GetAttributeDouble("dspare7");
					this.encodeData.dSpare8 = xmlElement.GetAttributeDouble("dspare8");
					this.encodeData.nSpare5 = xmlElement.GetAttributeInt("nspare5");
					this.encodeData.nSpare6 = xmlElement.GetAttributeInt("nspare6");
					this.encodeData.nSpare7 = xmlElement.GetAttributeInt("nspare7");
					this.encodeData.nSpare8 = xmlElement.GetAttributeInt("nspare8");
					this.encodeData.nAutoIncrement = xmlElement.GetAttributeInt("autoincrement");
					this.encodeData.nIncrementBy = xmlElement.GetAttributeInt("incrementby");
					this.encodeData.nIsUIDCode = xmlElement.GetAttributeInt("isuidcode");
					this.encodeData.nUIDConstruct = xmlElement.GetAttributeInt("uidconstruct");
					this.encodeData.nUIDFormat = xmlElement.GetAttributeInt("uidformat");
					this.encodeData.Field1Variable = xmlElement.GetAttributeInt("eidvariable");
					this.encodeData.Field2Variable = xmlElement.GetAttributeInt("partnumbervariable");
					this.encodeData.nSerialNumberVariable = xmlElement.GetAttributeInt("serialnumbervariable");
					this.encodeData.Field1Data = xmlElement.GetAttributeString("eidnumber");
					this.encodeData.Field2Data = xmlElement.GetAttributeString("partnumber");
					// These string reads run even when GetXmlElement skipped a null value, so they
					// must cope with a missing attribute.
					this.encodeData.szSerialNumber = xmlElement.GetAttributeString("serialnumber");	
					this.encodeData.Field1DI = xmlElement.GetAttributeString("eidnumberdi");	
					this.encodeData.Field2DI = xmlElement.GetAttributeString("partnumberdi");	
					this.encodeData.szSerialNumberDI = xmlElement.GetAttributeString("serialnumberdi");	
					this.encodeData.szAutoIncMask = xmlElement.GetAttributeString("autoincmask");	
					this.encodeData.szSerialNumberOutVar = xmlElement.GetAttributeString("serialnumberoutvar");
				}

				// New fields for version 4.3.0 used for indexed barcode data
				// These fields will only be present for files saved with ver 4 or later
				if (xmlElement.Version >= 4)
				{
					// This block is read only for elements at version 4 or above, and mirrors the
					// Field3 to Field6 block that GetXmlElement writes.
					this.encodeData.Field3Variable = xmlElement.GetAttributeInt("field3variable");
					this.encodeData.Field4Variable = xmlElement.GetAttributeInt("field4variable");
					this.encodeData.Field5Variable = xmlElement.GetAttributeInt("field5variable");
					this.encodeData.Field6Variable = xmlElement.GetAttributeInt("field6variable");
					this.encodeData.Field3Data = xmlElement.GetAttributeString("field3data");
					this.encodeData.Field4Data = xmlElement.GetAttributeString("field4data");
					this.encodeData.Field5Data = xmlElement.GetAttributeString("field5data");	
					this.encodeData.Field6Data = xmlElement.GetAttributeString("field6data");
					this.encodeData.Field3DI = xmlElement.GetAttributeString("field3di");
					this.encodeData.Field4DI = xmlElement.GetAttributeString("field4di");
					this.encodeData.Field5DI = xmlElement.GetAttributeString("field5di");	
					this.encodeData.Field6DI = xmlElement.GetAttributeString("field6di");
					this.encodeData.AutoIncrement1 = xmlElement.GetAttributeInt("autoincrement1");
					this.encodeData.AutoIncrement2 = xmlElement.GetAttributeInt("autoincrement2");
					this.encodeData.AutoIncrement3 = xmlElement.GetAttributeInt("autoincrement3");
					this.encodeData.AutoIncrement4 = xmlElement.GetAttributeInt("autoincrement4");
					this.encodeData.AutoIncrement5 = xmlElement.GetAttributeInt("autoincrement5");
					this.encodeData.AutoIncrement6 = xmlElement.GetAttributeInt("autoincrement6");
				}
				// Looks the child up by the name GetXmlElement gave it. The text is expanded to a
				// 26-value array, which replaces the structure's array instead of filling it.
				XmlElementPlus xmlBarSizesElement = xmlElement.SelectSingleNode("BarSizes");
				this.encodeData.dBarSizes = this.ToDoubleArray(xmlBarSizesElement.GetAttributeString("barsizes"));
				XmlElementPlus xmlSpaceSizesElement = xmlElement.SelectSingleNode("SpaceSizes");
				this.encodeData.dSpaceSizes = this.ToDoubleArray(xmlSpaceSizesElement.GetAttributeString("spacesizes"));
			}
			#endregion 
			/// <summary>
			/// One value drives both the version stamped by CreateElement and the check in
			/// SetXmlElement. Because it is 4, both optional blocks are written on every save.
			/// </summary>
			private static int Version = 4;
		}
	
}
