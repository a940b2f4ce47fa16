/*
 * Holds a database key's name and whether it is numeric, and saves both as IsNumeric and Name
 * attributes of an XML element at version 1.
 */
using System;
using Excel.Xml;

namespace TORMENEX
{
	/// <summary>
	/// Summary description for DBKey.
	/// </summary>
	public class DBKey
	{
		public DBKey()
		{
		}
		private int		version		=	1;
		private string	name		=	"";
		private	bool	isNumeric	=	false;

		#region IXmlElementPlus 멤버
		public XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
		{
			XmlElementPlus xmlElement		= xmlDocument.CreateElement(name,this.version);
			xmlElement.SetAttributeBool("IsNumeric",this.isNumeric);
			xmlElement.SetAttributeString("Name",this.name);
			return xmlElement;
		}

		public void SetXmlElement(XmlElementPlus xmlElement)
		{
			this.isNumeric				= xmlElement.GetAttributeBool("IsNumeric");
			this.name					= xmlElement.GetAttributeString("Name");
		}

		#endregion

		public string Name
		{
			get {return this.name;}
			set {this.name=value;}
		}
		public bool IsNumeric
		{
			get {return this.isNumeric;}
			set {this.isNumeric=value;}
		}
		/// <summary>
		/// Counts any value type as numeric, so bool, DateTime and enums pass too, while string and
		/// every other reference type do not.
		/// </summary>
		public static bool CheckforNumericDataType(Type type)
		{
			bool b	=	false;
			if (type.IsValueType)	b	=	true;
			return b;
		}
	}
}
