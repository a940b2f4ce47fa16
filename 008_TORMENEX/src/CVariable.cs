/*
 * CVariable holds a named variable's data type, scope, reference text, array flag and assigned
 * flag, and round-trips them through an XML "Variable" element. GetXmlElement writes each field as
 * an attribute tagged with Version; SetXmlElement reads them back, then adjusts the data type
 * according to the opened project and reads the array flag only from newer elements. Source and
 * Assignees are virtual and return an empty string and null here.
 */
using System;
using System.Xml;
using System.Collections;
using Excel.Xml;

namespace TORMENEX
{
	[Serializable]
	public class CVariable : IXmlElementPlus
	{
		private string m_zName;
		private EDataType m_eType;
		private EScope m_eScope;

		private bool m_bIsPBVariable = false;

		public bool IsPBVariable
		{
			set { m_bIsPBVariable = value; }
			get { return m_bIsPBVariable; }
		}

		public bool IsAssigned
		{
			get { return m_bIsAssigned; }
			set { m_bIsAssigned = value; }
		}

		public string Name
		{
			set { m_zName = value; }
			get { return m_zName; }
		}

		public EDataType Type
		{
			set { m_eType = value; }
			get { return m_eType; }
		}

		public EScope Scope
		{
			set { m_eScope = value; }
			get { return m_eScope; }
		}


		public string Reference
		{
			get	{ return m_zReference; }
		}

		public virtual string Source
		{
			get { return "";    }
		}

		public virtual ArrayList Assignees
		{
			get { return null; }
		}

		/// <summary>
		/// Written on every element; SetXmlElement reads "array" only when the element's version
		/// exceeds 1, so version-1 elements leave isArray as the constructor set it.
		/// </summary>
		private static int Version = 2;

		protected string m_zReference;
		private bool    m_bIsAssigned;
		private bool isArray;

		public bool IsArray
		{
			get { return isArray;  }
			set { isArray = value; }
		}

		/// <summary>
		/// Gives a local, untyped, non-array variable with an empty reference, while the
		/// four-argument constructor always makes a global one.
		/// </summary>
		public CVariable (string zName)
		{
			m_zName = zName;
			m_eType = EDataType.None;

			m_eScope = EScope.Local;
			m_zReference = "";

			isArray = false;
		}

		public CVariable (string zName, EDataType type, string reff, bool isArr)
		{
			m_zName = zName;
			m_eType = type;

			m_eScope = EScope.Global;
			m_zReference = reff;

			isArray = isArr;
		}

		public override string ToString ()
		{
			return Name;
		}

		public virtual XmlElementPlus GetXmlElement (XmlDataDocumentPlus xmlDocument, string name)
		{
			XmlElementPlus xmlVariable = (XmlElementPlus) xmlDocument.CreateElement ("Variable", Version);

			xmlVariable.SetAttributeString ("varname",   Name);
			xmlVariable.SetAttributeEnum   ("datatype",  Type);
			xmlVariable.SetAttributeBool   ("array", IsArray);
			xmlVariable.SetAttributeEnum   ("scope",     Scope);
			xmlVariable.SetAttributeString ("reference", Reference);
			xmlVariable.SetAttributeBool   ("isassigned", IsAssigned);

			return xmlVariable;
		}

		public virtual void SetXmlElement (XmlElementPlus xmlElement)
		{
			m_zName     = xmlElement.GetAttributeString ("varname");
			// The current field's enum type and text are passed in as the type to parse and the
			// default value.
			m_eType     = (EDataType) xmlElement.GetAttributeEnum ("datatype", m_eType.GetType(), m_eType.ToString());
			m_eScope    = (EScope)    xmlElement.GetAttributeEnum ("scope",    m_eScope.GetType(), m_eScope.ToString());
			m_zReference= xmlElement.GetAttributeString ("reference");
			m_bIsAssigned = xmlElement.GetAttributeBool ("isassigned");

			// If Defaults.Is21FileOpened is set, the type just read is discarded as None.
			// Otherwise, a project version of 5 or below turns None into CmpString: a version 5
			// project with datatype None gets CmpString, while version 6 keeps None.
			if (Defaults.Is21FileOpened)
				m_eType = EDataType.None;
			else if (Defaults.ProjectVersion <= 5)
			{
				if (m_eType == EDataType.None)
					m_eType = EDataType.CmpString;
			}

			if (xmlElement.Version > 1)
			{
				isArray     = xmlElement.GetAttributeBool ("array");
			}
		}

		public virtual void ReadXmlFile (ref XmlTextReader XmlReader)
		{
		}
	}

	
}
