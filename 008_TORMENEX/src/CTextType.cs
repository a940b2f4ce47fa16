/*
 * Describes one text field's content and converts it to and from an XML element. The element name
 * the caller passes, not the type field, selects which attributes GetXmlElement writes, and
 * SetXmlElement dispatches on the element's own name, so a field round-trips only when saved under
 * one of the names both switches list. Date and time formats are kept as lists of CDateCodeType,
 * written either as one Date or Time child or as numbered DateTimeItem children. The scalar
 * settings are shared by every kind, and each kind stores only some of them.
 */
using System;
using Excel.Xml;
using System.Collections;
using System.Xml; 
namespace TORMENEX
{
	/// <summary>
	/// CTextType.
	/// </summary>
	public class CTextType : IXmlElementPlus
	{
		/// <summary>
		/// Written as the element version; SetXmlElement reads seedreadtype and filename only when
		/// the stored version is above 1.
		/// </summary>
		private static	int	Version					= 4;

		private ETextType			type			= ETextType.Fixed;
		private string				text			= "";
		private bool				isVariable		= false;
		private	string				variableName	= "";
		private string				mask			= "";
		private string				separator		= "-";
		private int					incBy			= 1;
		/// <summary>
		/// Written as the lineno attribute for increment kinds and Serial; loading falls back to 1
		/// when reading it throws.
		/// </summary>
		private int					lineno			= 1;
		private int					lot				= 1000;

		private ESeedReadType		seedReadType	= ESeedReadType.Literal;

		private string				sFileName		= "";
		/// <summary>
		/// Kept as is when a loaded DateTimeCode element has no date table attributes.
		/// </summary>
		private string				sDateTableFileName = "DateTbl.out";
		private bool				bIsDateTableUsed = false;
		/// <summary>
		/// Holds the Date kind's codes and also the DateTimeCode items; the TimeCode kind uses
		/// timeCodes instead.
		/// </summary>
		private ArrayList			dateCodes		= new ArrayList();
		private ArrayList			timeCodes		= new ArrayList();

		public CTextType(){}
		public ETextType Type
		{
			get{return type;}
			set{type = value;}
		}
		public string Text
		{
			get{return text;}
			set{text = value;}
		}
		public string FileName
		{
			get
			{
				return sFileName;
			}
			set
			{
				sFileName = value;
			}
		}

		public string DateTableFileName
		{
			get
			{
				return sDateTableFileName;
			}
			set
			{
				sDateTableFileName = value;
			}
		}

		public bool IsDateTableUsed
		{
			get
			{
				return bIsDateTableUsed;
			}
			set
			{
				bIsDateTableUsed = value;
			}
		}

		public bool IsVariable
		{
			get{return isVariable;}
			set{isVariable = value;}
		}

		public ESeedReadType SeedReadType
		{
			get{return seedReadType;}
			set{seedReadType = value;}
		}

		public string VariableName
		{
			get{return variableName;}
			set{variableName = value;}
		}
	
		public string Mask
		{
			get{return mask;}
			set{mask = value;}
		}
		public string Separator
		{
			get{return separator;}
			set{separator = value;}
		}
		public int IncBy
		{
			get{return incBy;}
			set{incBy = value;}
		}

		public int nLineNo
		{
			get{return lineno;}
			set{lineno = value;}
		}
		
		/// <summary>
		/// Returns a shallow copy, so adding or removing entries on the result leaves this list
		/// unchanged, while changes to a contained CDateCodeType are shared.
		/// </summary>
		public ArrayList DateCodes
		{
			get
			{
				return (ArrayList)dateCodes.Clone();
			}
			// The setter keeps the caller's list itself, not a copy.
			set{dateCodes = value;}
		}
		
		public ArrayList TimeCodes
		{
			get
			{
				return (ArrayList)timeCodes.Clone();
			}
			set{timeCodes = value;}
		}

		public int Lot
		{
			get{return lot;}
			set{lot = value;}
		}

		public virtual  XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument,string name)
		{
			XmlElementPlus xmlElement = xmlDocument.CreateElement(name,CTextType.Version);

			// A name not listed here returns an element with none of the attributes below.
			switch(name)
			{
				case "Fixed":
					xmlElement.SetAttributeEnum("type",this.type);
					// Fixed always writes isvariable as false, whatever the isVariable field
					// holds.
					xmlElement.SetAttributeBool("isvariable",false);
					xmlElement.SetAttributeString("text",this.text);
					xmlElement.SetAttributeString("separator",this.separator);
					break;
				case "Variable":
					xmlElement.SetAttributeEnum("type",this.type);
					xmlElement.SetAttributeBool("isvariable",true); 
					// The variable name goes under both variablename and text, so text on reload
					// equals the variable name.
					xmlElement.SetAttributeString("variablename",this.variableName);
					xmlElement.SetAttributeString("text",this.variableName);
					xmlElement.SetAttributeString("separator",this.separator);
					break;
				case "IncNumeric":
				case "IncAlpha":
				case "IncAlphaNumeric":
				case "IncHex":
				case "IncMask":
				case "LotCode":
					xmlElement.SetAttributeEnum("type",this.type);
					xmlElement.SetAttributeEnum("seedreadtype",this.seedReadType);	
					// filename is written only for File seeds; SetXmlElement reads it back under
					// the same condition.
					if(this.seedReadType == ESeedReadType.File) xmlElement.SetAttributeString("filename",sFileName);

					xmlElement.SetAttributeBool("isvariable",this.isVariable);
					
					// With no variable name the literal text is stored; otherwise the name fills
					// both variablename and text, which SetXmlElement relies on when isvariable is
					// true.
					if(this.variableName == "") xmlElement.SetAttributeString("text",this.text);
					else
					{
						xmlElement.SetAttributeString("variablename",this.variableName);
						xmlElement.SetAttributeString("text",this.variableName);
					}

					xmlElement.SetAttributeInt("incby",this.incBy);
					// incmask and lotcode are each written only for their own kind, matching the
					// checks in SetXmlElement.
					if(name == "IncMask") xmlElement.SetAttributeString("incmask",this.mask);
					if(name == "LotCode") xmlElement.SetAttributeInt("lotcode",this.lot);
					xmlElement.SetAttributeString("separator",this.separator);
				
					try
					{
						xmlElement.SetAttributeInt("lineno",this.lineno);
					}
					catch{}

					break;
				case "DateCode":
				case "TimeCode":
					
					xmlElement.SetAttributeEnum("type",this.type);
					xmlElement.SetAttributeString("text",this.text);
					xmlElement.SetAttributeString("separator",this.separator);
					// The Date child keeps one attribute per kind, so two codes of the same kind
					// leave only the later one, and its separator is the last code's; for example
					// MM with "/" then YYYY with "" gives Month=MM, Year=YYYY and an empty
					// separator.
					if (name == "DateCode")
					{	XmlElementPlus xmlDateElement	= xmlDocument.CreateElement("Date",1);
						string zSep = "";
						string zDateCodeType = "";
						foreach(CDateCodeType dc in dateCodes)
						{
							// A type name outside these cases reuses the attribute name chosen for
							// the previous code.
							switch(dc.Type.ToString())
							{
								case "M":
								case "MM":
								case "MMM":
								case "MONTH":
									zDateCodeType = "Month";
									break;
								case "D":
								case "DD":
								case "DDD":
								case "DAY":
									zDateCodeType = "Day";
									break;
								case "YY":
								case "YYYY":
									zDateCodeType = "Year";
									break;
							}
					
							xmlDateElement.SetAttributeEnum(zDateCodeType,dc.Type);
							zSep = dc.Separator;
						}
						xmlDateElement.SetAttributeString("separator",zSep);
						xmlElement.AppendChild(xmlDateElement);
					}
			
					// Same layout as Date, with Hour, Minuet, Second and Shift as the attribute
					// names inside a Time child.
					if (name == "TimeCode")
					{	XmlElementPlus xmlTimeElement	= xmlDocument.CreateElement("Time",1);
						string zSep = "";
						string zTimeCodeType = "";
						foreach(CDateCodeType tc in timeCodes)
						{
							switch(tc.Type.ToString())
							{
								case "hh":
									zTimeCodeType = "Hour";
									break;
								case "mm":
									zTimeCodeType = "Minuet";
									break;
								case "ss":
									zTimeCodeType = "Second";
									break;
								case "Shift":
									zTimeCodeType = "Shift";
									break;
							}
					
							xmlTimeElement.SetAttributeEnum(zTimeCodeType,tc.Type);
							zSep = tc.Separator;
						}
						xmlTimeElement.SetAttributeString("separator",zSep);
						xmlElement.SetAttributeString("separator",this.separator);
						xmlElement.AppendChild(xmlTimeElement);
					}
					break;
				case "DateTimeCode":
					
					xmlElement.SetAttributeEnum("type",this.type);
					xmlElement.SetAttributeString("text",this.text);
					xmlElement.SetAttributeString("separator",this.separator);

					// The date table attributes appear only when the table is used; SetXmlElement
					// tests for isdatetableused before reading either.
					if(bIsDateTableUsed)
					{
						xmlElement.SetAttributeBool("isdatetableused",bIsDateTableUsed);
						xmlElement.SetAttributeString("datetablefilename",sDateTableFileName);
					}

					int iDCInfo = 0;
					foreach(CDateCodeType dc in dateCodes)
					{
						// Each code gets its own numbered child, DateTimeItem0, DateTimeItem1 and
						// so on, so order, repeated kinds and per-item separators are all kept,
						// unlike the Date and Time layouts.
						XmlElementPlus xmlDateElement	= xmlDocument.CreateElement("DateTimeItem"+iDCInfo.ToString(),1);
						iDCInfo++;
						xmlDateElement.SetAttributeEnum("DateTimeType",dc.Type);
						xmlDateElement.SetAttributeString("separator",dc.Separator);
						xmlElement.AppendChild(xmlDateElement);
					}
					
					break;

				// Serial uses its own attribute names, file and inc, rather than filename and
				// incby.
				case "Serial":
					xmlElement.SetAttributeEnum("type",this.type);
					xmlElement.SetAttributeString("file",this.FileName);
					xmlElement.SetAttributeString("text",this.text);
					xmlElement.SetAttributeInt("inc",this.incBy);
					xmlElement.SetAttributeString("mask",this.mask);
					
					try
					{
						xmlElement.SetAttributeInt("lineno",this.lineno);
					}
					catch{}
					break;
			}
			return xmlElement;
		}
		/// <summary>
		/// Reads back the attributes GetXmlElement writes for the element's name; fields not stored
		/// for that kind keep their current values, and date or time codes are appended to the
		/// existing lists.
		/// </summary>
		public virtual void SetXmlElement(XmlElementPlus xmlElement)
		{
			string zName = xmlElement.Name;
			switch (zName)
			{
				case "Fixed":
					this.type				= (ETextType)xmlElement.GetAttributeEnum("type",this.type.GetType(),this.type.ToString());
					this.isVariable			= xmlElement.GetAttributeBool("isvariable");
					this.text				= xmlElement.GetAttributeString("text");
					this.separator			= xmlElement.GetAttributeString("separator");
					break;
				case "Variable":
					this.type				= (ETextType)xmlElement.GetAttributeEnum("type",this.type.GetType(),this.type.ToString());
					this.isVariable			= xmlElement.GetAttributeBool("isvariable");
					this.variableName		= xmlElement.GetAttributeString("variablename");
					this.text				= xmlElement.GetAttributeString("text");
					this.separator			= xmlElement.GetAttributeString("separator");
					break;
				case "IncNumeric":
				case "IncAlpha":
				case "IncAlphaNumeric":
				case "IncHex":
				case "IncMask":
				case "LotCode":
					this.type				= (ETextType)xmlElement.GetAttributeEnum("type",this.type.GetType(),this.type.ToString());
					this.isVariable			= xmlElement.GetAttributeBool("isvariable");
					// Version 1 elements carry no seedreadtype, so the current value, Literal by
					// default, is kept.
					if(xmlElement.Version > 1)
					{
						this.seedReadType	= (ESeedReadType)xmlElement.GetAttributeEnum("seedreadtype",this.seedReadType.GetType(),this.seedReadType.ToString());
						if(seedReadType == ESeedReadType.File) sFileName = xmlElement.GetAttributeString("filename");
					}
					// variableName ends up holding the text attribute, since the second read
					// replaces the first; GetXmlElement writes both with the same value whenever a
					// variable name exists.
					if (isVariable)
					{
						this.variableName		=	xmlElement.GetAttributeString("variablename");
						this.variableName		=	xmlElement.GetAttributeString("text");
					}
					this.text				=	xmlElement.GetAttributeString("text");
					this.incBy				=	xmlElement.GetAttributeInt("incby");
					if(zName == "IncMask")	this.mask = xmlElement.GetAttributeString("incmask");
					if(zName == "LotCode")	this.lot  = xmlElement.GetAttributeInt("lotcode");
					this.separator			=	xmlElement.GetAttributeString("separator");
					// A failed lineno read resets the line number to 1 instead of aborting the
					// load.
					try
					{
						this.lineno			=	xmlElement.GetAttributeInt("lineno");
					}
					catch{this.lineno = 1;}
					break;
				case "DateCode":
					this.type				=	(ETextType)xmlElement.GetAttributeEnum("type",this.type.GetType(),this.type.ToString());
					this.text				=	xmlElement.GetAttributeString("text");
					this.separator			=	xmlElement.GetAttributeString("separator");
					XmlElementPlus xmlDateElement	= xmlElement.SelectSingleNode("Date");
					CDateCodeType dc = null;
					// Attributes are visited in document order; each Month, Day or Year attribute
					// yields one code carrying the shared separator, while the separator attribute
					// matches no case.
					foreach(XmlAttribute a in xmlDateElement.Attributes)
					{
						switch(a.Name)
						{
							case "Month":
								dc = new CDateCodeType();
								dc.Type		= (EDateCodeType)xmlDateElement.GetAttributeEnum("Month",dc.Type.GetType(),dc.Type.ToString());
								dc.Separator = xmlDateElement.GetAttributeString("separator");
								this.dateCodes.Add(dc);
								break;
							case "Day":
								dc = new CDateCodeType();
								dc.Type		= (EDateCodeType)xmlDateElement.GetAttributeEnum("Day",dc.Type.GetType(),dc.Type.ToString());
								dc.Separator = xmlDateElement.GetAttributeString("separator");
								this.dateCodes.Add(dc);
								break;
							case "Year":
								dc = new CDateCodeType();
								dc.Type		= (EDateCodeType)xmlDateElement.GetAttributeEnum("Year",dc.Type.GetType(),dc.Type.ToString());
								dc.Separator = xmlDateElement.GetAttributeString("separator");
								this.dateCodes.Add(dc);
								break;
						}
					}
					break;
				case "TimeCode":
					this.type				=	(ETextType)xmlElement.GetAttributeEnum("type",this.type.GetType(),this.type.ToString());
					this.text				=	xmlElement.GetAttributeString("text");
					this.separator			=	xmlElement.GetAttributeString("separator");
					XmlElementPlus xmlTimeElement	= xmlElement.SelectSingleNode("Time");
					CDateCodeType tc = null;
					// Works like the Date loop, turning Hour, Minuet, Second and Shift attributes
					// into time codes in document order.
					foreach(XmlAttribute a in xmlTimeElement.Attributes)
					{
						switch(a.Name)
						{
							case "Hour":
								tc = new CDateCodeType();
								tc.Type		= (EDateCodeType)xmlTimeElement.GetAttributeEnum("Hour",tc.Type.GetType(),tc.Type.ToString());
								tc.Separator = xmlTimeElement.GetAttributeString("separator");
								this.timeCodes.Add(tc);
								break;
							case "Minuet":
								tc = new CDateCodeType();
								tc.Type		= (EDateCodeType)xmlTimeElement.GetAttributeEnum("Minuet",tc.Type.GetType(),tc.Type.ToString());
								tc.Separator = xmlTimeElement.GetAttributeString("separator");
								this.timeCodes.Add(tc);
								break;
							case "Second":
								tc = new CDateCodeType();
								tc.Type		= (EDateCodeType)xmlTimeElement.GetAttributeEnum("Second",tc.Type.GetType(),tc.Type.ToString());
								tc.Separator = xmlTimeElement.GetAttributeString("separator");
								this.timeCodes.Add(tc);
								break;
							case "Shift":
								tc = new CDateCodeType();
								tc.Type		= (EDateCodeType)xmlTimeElement.GetAttributeEnum("Shift",tc.Type.GetType(),tc.Type.ToString());
								tc.Separator = xmlTimeElement.GetAttributeString("separator");
								this.timeCodes.Add(tc);
								break;
						}
					}
					break;
				case "DateTimeCode":
					this.type				=	(ETextType)xmlElement.GetAttributeEnum("type",this.type.GetType(),this.type.ToString());
					this.text				=	xmlElement.GetAttributeString("text");
					this.separator			=	xmlElement.GetAttributeString("separator");

					// Elements without the date table attributes leave bIsDateTableUsed and its
					// file name unchanged.
					if(xmlElement.Attributes["isdatetableused"] != null)
					{
						bIsDateTableUsed		=	xmlElement.GetAttributeBool("isdatetableused");
						sDateTableFileName		=	xmlElement.GetAttributeString("datetablefilename");
					}

					XmlElementPlus xmlDateTimeElement	= null;
					int nIdx = 0;
					// Reads DateTimeItem0, 1, 2 and so on until an index is missing, so a gap in
					// the numbering stops loading at that point.
					while((xmlDateTimeElement=xmlElement.SelectSingleNode("DateTimeItem"+nIdx.ToString()))!=null)
					{
						nIdx++;
						dc	= new CDateCodeType();
						dc.Type		= (EDateCodeType)xmlDateTimeElement.GetAttributeEnum("DateTimeType",dc.Type.GetType(),dc.Type.ToString());
						dc.Separator = xmlDateTimeElement.GetAttributeString("separator");
						this.dateCodes.Add(dc);
					}
					break;
				case "Serial":
					this.type		=	(ETextType)xmlElement.GetAttributeEnum("type",this.type.GetType(),this.type.ToString());
					this.FileName	=	xmlElement.GetAttributeString("file");
					this.text		=	xmlElement.GetAttributeString("text");
					this.IncBy		=	xmlElement.GetAttributeInt("inc");
					this.mask		=	xmlElement.GetAttributeString("mask");
					// Serial elements always load with a File seed read type, whatever was set
					// before.
					this.seedReadType	= ESeedReadType.File;
					
					try
					{
						this.lineno	=	xmlElement.GetAttributeInt("lineno");
					}
					catch{this.lineno = 1;}
					break;
			}
		}
	}
}
