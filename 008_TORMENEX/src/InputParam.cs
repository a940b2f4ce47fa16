/*
 * Describes one input parameter by name, bound variable name, whether the user is prompted for it
 * and whether it is numeric, and saves all four as attributes of an XML element at version 1.
 */
using Excel.Xml;
namespace TORMENEX
{
	/// <summary>
	/// Summary description for InputParam.
	/// </summary>
	public class InputParam:IXmlElementPlus
	{
		/// <summary>
		/// Written as the element version; SetXmlElement does not check it.
		/// </summary>
		private int		version		=	1;
		private bool	isNumeric	=	false;
		public InputParam()
		{	
		}
		public bool		IsNumeric
		{
			get {return isNumeric;}
			set{isNumeric=value;}
		}

		#region IXmlElementPlus 멤버
		public XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
		{
			XmlElementPlus xmlElement		= xmlDocument.CreateElement(name,this.version);
			xmlElement.SetAttributeBool("IsPromptUser",this.IsPromptUser);
			xmlElement.SetAttributeString("variable",this.VariableName);
			xmlElement.SetAttributeString("Name",this.Name);
			xmlElement.SetAttributeBool("IsNumeric",this.isNumeric);
			return xmlElement;
		}

		public void SetXmlElement(XmlElementPlus xmlElement)
		{
			this.IsPromptUser		= xmlElement.GetAttributeBool("IsPromptUser");
			this.VariableName		= xmlElement.GetAttributeString("variable");
			this.Name				= xmlElement.GetAttributeString("Name");
			isNumeric				= xmlElement.GetAttributeBool("IsNumeric",false);
			
		}

		#endregion
		#region 멤버 변수들
		/// <summary>
		/// Unlike isNumeric these have no initializers, so both strings stay null until they are
		/// set or loaded.
		/// </summary>
		string	name;
		bool	isPromptUser;
		string	variableName;
		#endregion

		public string Name
		{
			get {return this.name;}
			set {this.name=value;}
		}
		public bool IsPromptUser
		{
			get {return this.isPromptUser;}
			set {this.isPromptUser=value;}
		}
		public string VariableName
		{
			get {return this.variableName;}
			set {this.variableName=value;}
		}
	}
}
