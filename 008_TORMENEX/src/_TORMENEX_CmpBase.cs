/*
 * Typed property values that hold either a literal or the name of a variable kept by a
 * CVariableManager. CmpBase carries the binding, a range-lookup key, the percentage and override
 * flags, and the data type; CmpDouble, CmpInteger, CmpString and CmpBool add the literal. Output
 * takes three routes. CmdParam gives "[name]" or the literal. GetPropertyAsString asks the manager
 * whether the name exists. ToString(VarManager) returns the variable's Reference, and falls back
 * to the literal when the base returns an empty string. Each type writes an XML element of version
 * 2 and reads Override only from version 2 onward.
 */
using System;
using System.Xml;

using System.Windows.Forms;

namespace TORMENEX
{
	/// <summary>
	/// Summary description for CmpData.
	/// </summary>
	[Serializable]
	public abstract class CmpBase : Excel.Xml.IXmlElementPlus
	{
		#region CONSTANTS / PRIVATE DATA
		/// <summary>
		/// Decimal places used when CmpDouble returns or prints its value.
		/// </summary>
		protected const int m_iDIGITS_TO_ROUND = 5;

		/// <summary>
		/// Written into every element this class creates. SetXmlElement reads the Override
		/// attribute only from elements of version 2 or later.
		/// </summary>
		static int Version = 2;
		
		/// <summary>
		/// Fixed by each subclass constructor, and EDataType.None otherwise.
		/// </summary>
		protected EDataType		m_eType;
		// is or not that using value or referance to variable
		private string			m_zVariable="";

		// variable key name from variable manager 
		private string			m_zKey="";
		/// <summary>
		/// When set, the CmpDouble.Value setter clamps to 0..100 instead of looking up a range by
		/// Key.
		/// </summary>
		private bool			m_bPercent=false;
		/// <summary>
		/// Saved and restored as the Override attribute.
		/// </summary>
		protected bool			m_bIsOverride = false;
		#endregion CONSTANTS

		# region INIT
		public CmpBase()
		{
			m_zVariable  = "";
			m_eType      = EDataType.None;
			m_bIsOverride = false;
		}

		# endregion
		
		#region PROPERTY ACCESS
		public string Key
		{
			get
			{
				return m_zKey;
			}
			set 
			{
				m_zKey = value;
			}
		}
		
		private void Copy(CmpBase Src)
		{
		}

		public bool IsPercentage
		{
			get
			{
				return m_bPercent;
			}
			set
			{
				m_bPercent=value;
			}
		}

		public string Variable
		{
			get
			{
				return m_zVariable;
			}
			set 
			{
				m_zVariable = value;
			}
		}

		public bool IsOverride
		{
			get
			{
				return m_bIsOverride;
			}
			set
			{
				m_bIsOverride = value;
			}
		}

		/// <summary>
		/// True for any non-empty name, whether or not a manager knows it; GetPropertyAsString is
		/// the check that consults the manager.
		/// </summary>
		public bool IsVariable
		{
			get
			{
				return Variable!="";
			}
		}
	
		public EDataType Type
		{
			get 
			{
				return m_eType;
			}
		}
		#endregion PROPERTY ACCESS
		
		#region GETCMDPARAM
		public virtual string CmdParam
		{
			get
			{
				// A bound property gives its name in brackets, such as [speed]. Otherwise it gives
				// the subclass literal, so a CmpString holding abc gives abc wrapped in quotes.
				return IsVariable ? "[" + Variable +"]" : ValueString;
			}
		}

		public abstract string ValueString
		{
			get;
		}
		#endregion GETCMDPARAM

		/// <summary>
		/// Compares only the variable names, so two unbound objects are equal whatever their
		/// values; the subclass == operators also compare Value.
		/// </summary>
		public bool IsEqual(CmpBase cmpObject)
		{
			return (m_zVariable == cmpObject.m_zVariable);
		}

		#region READ/WRITE XML
		public virtual Excel.Xml.XmlElementPlus GetXmlElement(Excel.Xml.XmlDataDocumentPlus xmlDocument,string name)
		{
			Excel.Xml.XmlElementPlus xmlElement = xmlDocument.CreateElement(name, Version);
			xmlElement.SetAttributeString("variable", Variable);
			// Only the base element carries the type. Each subclass writes a value attribute
			// instead and leaves the type to its constructor.
			xmlElement.SetAttributeEnum("type", m_eType);
			xmlElement.SetAttributeBool("Override", m_bIsOverride);

			return xmlElement;
		}

		public virtual void SetXmlElement(Excel.Xml.XmlElementPlus xmlElement)
		{
			Variable = xmlElement.GetAttributeString("variable");
			m_eType = (EDataType)xmlElement.GetAttributeEnum("type", m_eType.GetType(),m_eType.ToString());
			if (xmlElement.Version >=2)
			{
				m_bIsOverride = xmlElement.GetAttributeBool("Override");
			}
		}

		public virtual void ReadXmlFile(ref XmlTextReader XmlReader)
		{
		}
		#endregion READ/WRITE XML

		#region OVERIDING VERSIONS
		// this is simpler way and used where ever there's no need to check theVariableManager
		// variable
		public virtual string GetPropertyAsString(CVariableManager VarManager, ref bool IsVariable)
		{
			return "";
		}

		public override string ToString()
		{
			return IsVariable? Variable : ValueString;
		}

		public string ToString(CVariableManager VarManager)
		{
			return ToString(VarManager, false);
		}
		public virtual string ToString(CVariableManager VarManager, bool bufferNumberOnly)
		{
			string result = "";
			CVariable variable = null;
			// Returns an empty string when the property is unbound or the manager does not know
			// the name, and the subclass overrides take that empty result as the cue to print
			// their literal. A known variable yields its Reference, prefixed with "T " unless
			// bufferNumberOnly is set.
			if ((Variable != "") &&
				((variable = VarManager.GetVariable(Variable)) != null))
			{
				result = variable.Reference;
				if (!bufferNumberOnly)
					result = "T " + result;
			}
			return result;
		}
		#endregion
	}

	/// <summary>
	/// Summary description for CmpDouble.
	/// </summary>
	[Serializable]
	public class CmpDouble : CmpBase
	{
		#region PRIVATE DATA
		/// <summary>
		/// Kept unrounded; the Value getter rounds on every read.
		/// </summary>
		private double	m_dValue=0.0;
		/// <summary>
		/// Hides CmpBase.Version, so elements written here carry this class's own number.
		/// </summary>
		private static int Version = 2;
		#endregion PRIVATE DATA

		#region INIT
		public CmpDouble(double dValue) 
		{
			m_dValue = dValue;
			m_eType = EDataType.CmpDouble;
		}

		public CmpDouble(double dValue, string zKey) 
		{
			m_dValue = dValue;
			m_eType = EDataType.CmpDouble;
			Key =zKey;
		}
		#endregion INIT
		
		#region PROPERTY ACCESS
		public void Copy(CmpDouble Src)
		{
			m_dValue = Src.Value;
			Key = Src.Key;
			Variable = Src.Variable;
		}
		/// <summary>
		/// Stores the value directly, skipping the limit checks in the Value setter.
		/// </summary>
		public void SetValue(double dValue)
		{
			m_dValue = dValue;
		}
		public double Value
		{
			get 
			{
				// Rounded to five places, so 1.2345678 reads back as 1.23457.
				return Math.Round(m_dValue, m_iDIGITS_TO_ROUND);
			}
			set
			{
				double dMyValue=value;
				// Boxed holders that Defaults.System.GetRange fills with the default, minimum and
				// maximum for Key.
				object fMinVal = new float(), fMaxVal = new float(), fDefVal = new float();
				// Limits apply only while limit validation is enabled. An out-of-range value is
				// clamped to the bound it broke, and a message shows the clamped value.
				// Percentages use 0..100, so 120 is stored as 100. Other values use the range for
				// Key, and an empty Key or a failed lookup stores the value unchecked.
				if (Defaults.System.IsLimitValidationEnable)
				{
					if (IsPercentage)
					{
						if (dMyValue < 0)
						{
							dMyValue = 0;
							MessageBox.Show(MultiLang.ml.ml_string(220,"The minimum value of this property should be grater than or equal ")+dMyValue.ToString());
						}
						else if (dMyValue > 100)
						{
							dMyValue = 100;
							MessageBox.Show(MultiLang.ml.ml_string(221,"The maximun value of this property should be less than or equal ")+ dMyValue.ToString());
						}
					}
					else
					{
						if (Key!="")
						{
							if (Defaults.System.GetRange(Key, ref fDefVal, ref fMinVal, ref fMaxVal))
							{
								if (dMyValue < (double)fMinVal)
								{
									dMyValue = (double)fMinVal;
									MessageBox.Show(MultiLang.ml.ml_string(220,"The minimum value of this property should be grater than or equal ")+dMyValue.ToString());
								}
								else if (dMyValue > (double)fMaxVal)
								{
									dMyValue = (double)fMaxVal;
									MessageBox.Show(MultiLang.ml.ml_string(221,"The maximun value of this property should be less than or equal ")+
										dMyValue.ToString());
								}
							}
						}
					}
				}
				
				// Reached on every path, storing either the input or its clamped replacement.
				m_dValue = dMyValue;
			}
		}

		public override string ValueString
		{
			get
			{
				return Value.ToString();
			}
		}

		#endregion PROPERTY ACCESS

		#region READ/WRITE XML
		static public bool operator==(CmpDouble d1, CmpDouble d2)
		{
			// Compares the rounded values and the variable names, and both must match.
			return d1.Value == d2.Value && d1.Variable == d2.Variable;
		}

		static public bool operator!=(CmpDouble d1, CmpDouble d2)
		{
			return d1.Value != d2.Value || d1.Variable != d2.Variable;
		}

		public void ToMM()
		{
			// Scales the raw field by the millimetres-per-inch factor without the Value setter's
			// limit checks; ToInch divides it back.
			m_dValue *= 25.4;
		}

		public void ToInch()
		{
			m_dValue/=25.4;
	
		}

		public override Excel.Xml.XmlElementPlus GetXmlElement(Excel.Xml.XmlDataDocumentPlus xmlDocument, string name)
		{
			Excel.Xml.XmlElementPlus xmlElement = xmlDocument.CreateElement(name, Version);
			// Writes the rounded value, so precision beyond five places is not saved.
			xmlElement.SetAttributeDouble("value", Value);
			xmlElement.SetAttributeString("variable", Variable);
			xmlElement.SetAttributeBool("Override", m_bIsOverride);

			return xmlElement;
		}

		public override void SetXmlElement(Excel.Xml.XmlElementPlus xmlElement)
		{
			// Loads the raw field, so the limits in the Value setter are not applied on load.
			m_dValue = xmlElement.GetAttributeDouble("value");
			Variable = xmlElement.GetAttributeString("variable");
			if (xmlElement.Version >=2)
			{
				m_bIsOverride = xmlElement.GetAttributeBool("Override");
			}
		}

		public override void ReadXmlFile(ref XmlTextReader XmlReader)
		{
			string elementText = XmlReader.ReadElementString();
			Value = Convert.ToDouble(elementText);
			Variable = XmlReader.ReadElementString(); // not ReadString()
		}
		#endregion READ/WRITE

		#region OVERRIDES
		public override string GetPropertyAsString(
			CVariableManager VarManager, ref bool IsVariable)
		{
			string zRes="";
			IsVariable=false;

			// Three outcomes are possible. An unbound value gives the rounded literal. A name the
			// manager knows gives that name with IsVariable set. A name it does not know gives an
			// empty string with IsVariable false. GetVariable is called even for an empty name.
			CVariable Var=	VarManager.GetVariable(Variable);

			if (Variable=="")
			{
				zRes=Math.Round(Value, m_iDIGITS_TO_ROUND).ToString();
			}
			else if (Var!=null)
			{
				IsVariable=true;
				zRes=Variable;
			}
			return zRes;
		}

		public override string ToString(CVariableManager VarManager, bool bufferNumberOnly)
		{
			string zRes="";
			// An empty base result means no resolvable variable, so the rounded literal is used,
			// formatted with the current culture.
			if ((zRes = base.ToString(VarManager, bufferNumberOnly))=="")
				zRes = Math.Round(Value, m_iDIGITS_TO_ROUND).ToString();
			return zRes;
		}

		#endregion OVERIDES
	}

	/// <summary>
	/// Summary description for CmpInteger.
	/// </summary>
	[Serializable]
	public class CmpInteger : CmpBase
	{	
		#region PRIVATE DATA
		private int m_nValue;
		private static int Version = 2;
		#endregion PRIVATE DATA

		#region INIT
		public CmpInteger(int nValue) 
		{
			m_nValue = nValue;
			m_eType = EDataType.CmpInteger;
		}
		#endregion INIT
		
		#region PROPERTY ACCESS
		/// <summary>
		/// Unlike CmpDouble, the setter applies no limits or rounding.
		/// </summary>
		public int Value 
		{
			get 
			{
				return m_nValue;
			}
			set
			{
				m_nValue = value;
			}
		}

		public void Copy(CmpInteger Src)
		{
			m_nValue = Src.Value;
			Key = Src.Key;
			Variable = Src.Variable;
		}

		public override string ValueString
		{
			get
			{
				return Value.ToString();
			}
		}

		#endregion PROPERTY ACCESS
		#region READ/WRITE XML
		static public bool operator==(CmpInteger n1, CmpInteger n2)
		{
			return n1.Value == n2.Value && n1.Variable == n2.Variable;
		}

		static public bool operator!=(CmpInteger n1, CmpInteger n2)
		{
			return n1.Value != n2.Value || n1.Variable != n2.Variable;
		}

		public override Excel.Xml.XmlElementPlus GetXmlElement(Excel.Xml.XmlDataDocumentPlus xmlDocument, string name)
		{
			Excel.Xml.XmlElementPlus xmlElement = xmlDocument.CreateElement(name, Version);
			xmlElement.SetAttributeInt("value", Value);
			xmlElement.SetAttributeString("variable", Variable);
			xmlElement.SetAttributeBool("Override", m_bIsOverride);

			return xmlElement;
		}

		public override void SetXmlElement(Excel.Xml.XmlElementPlus xmlElement)
		{
			Value = xmlElement.GetAttributeInt("value");
			Variable = xmlElement.GetAttributeString("variable");
			if (xmlElement.Version >=2)
			{
				m_bIsOverride = xmlElement.GetAttributeBool("Override");
			}
		}

		public override void ReadXmlFile(ref XmlTextReader XmlReader)
		{
			string elementText = XmlReader.ReadElementString();
			// Uses the same two-element layout as CmpDouble.ReadXmlFile; Convert.ToInt32 throws on
			// text that is not a whole number.
			Value = Convert.ToInt32(elementText);
			Variable = XmlReader.ReadElementString(); // not ReadString()
		}
		#endregion READ/WRITE XML
		#region OVERRIDES
		public override string GetPropertyAsString(
			CVariableManager VarManager, ref bool IsVariable)
		{
			string zRes="";
			IsVariable=false;

			// Gives the same three outcomes as CmpDouble.GetPropertyAsString, with the unrounded
			// integer as the literal.
			CVariable Var=	VarManager.GetVariable(Variable);

			if (Variable=="")
			{
				zRes=Value.ToString();
			}
			else if (Var!=null)
			{
				IsVariable=true;
				zRes=Variable;
			}
			return zRes;
	
		}

		public override string ToString(CVariableManager VarManager, bool bufferNumberOnly)
		{
			string zRes="";
			if ((zRes = base.ToString(VarManager, bufferNumberOnly))=="")
				zRes = Value.ToString();
			return zRes;
		}
		#endregion OVERIDES
	}

	/// <summary>
	/// Summary description for CmpString.
	/// </summary>
	[Serializable]
	public class CmpString : CmpBase
	{	
		#region PRIVATE DATA
		private string m_zValue;
		private static int Version = 2;
		#endregion PRIVATE DATA 

		#region INIT
		public CmpString(string zValue) 
		{
			m_zValue = zValue;
			m_eType=EDataType.CmpString;
		}
		#endregion INIT

		#region PROPERTY ACCESS
		public string Value 
		{
			get 
			{
				return m_zValue;
			}
			set
			{
				m_zValue = value;
			}
		}

		public void Copy(CmpString Src)
		{
			m_zValue = Src.Value;
			Key = Src.Key;
			Variable = Src.Variable;
		}

		public override string ValueString
		{
			get
			{
				// Wraps the literal in double quotes for CmdParam and ToString();
				// GetPropertyAsString and ToString(VarManager) return it unquoted.
				return "\"" + Value.ToString() + "\"";
			}
		}
		#endregion PROPERTY ACCESS

		#region READ/WRITE XML
		static public bool operator==(CmpString s1, CmpString s2)
		{
			return s1.Value == s2.Value && s1.Variable == s2.Variable;
		}

		static public bool operator!=(CmpString s1, CmpString s2)
		{
			return s1.Value != s2.Value || s1.Variable != s2.Variable;
		}

		public override Excel.Xml.XmlElementPlus GetXmlElement(Excel.Xml.XmlDataDocumentPlus xmlDocument, string name)
		{
			Excel.Xml.XmlElementPlus xmlElement = xmlDocument.CreateElement(name, Version);
			xmlElement.SetAttributeString("value", Value);
			xmlElement.SetAttributeString("variable", Variable);
			xmlElement.SetAttributeBool("Override", m_bIsOverride);

			return xmlElement;
		}

		public override void SetXmlElement(Excel.Xml.XmlElementPlus xmlElement)
		{
			Value = xmlElement.GetAttributeString("value");
			Variable = xmlElement.GetAttributeString("variable");
			if (xmlElement.Version >=2)
			{
				m_bIsOverride = xmlElement.GetAttributeBool("Override");
			}
		}

		public override void ReadXmlFile(ref XmlTextReader XmlReader)
		{
			// No conversion is done, so the first element's text is stored as the value as is.
			Value = XmlReader.ReadElementString();
			Variable = XmlReader.ReadElementString(); // not ReadString()
		}
		#endregion READ/WRITE XML

		#region OVERRIDES
		public override string GetPropertyAsString(
			CVariableManager VarManager, ref bool IsVariable)
		{
			string zRes="";
			IsVariable=false;

			CVariable Var=	VarManager.GetVariable(Variable);

			// An unbound value returns the literal unquoted, even when it is empty. A bound name
			// that the manager does not know gives an empty string.
			if (Variable=="")
			{
				return Value;
			}
			else
			{
				if (Var!=null)
				{
					IsVariable=true;
					zRes=Variable;
				}
				return zRes;	
			}
		}

		public override string ToString(CVariableManager VarManager, bool bufferNumberOnly)
		{
			string zRes="";
			// A bound, resolvable name wins; otherwise the raw, unquoted literal is returned.
			if ((zRes = base.ToString(VarManager, bufferNumberOnly))=="")
				zRes = Value;
			return zRes;
		}
		#endregion OVERIDES
	}

	public class CmpBool : CmpBase
	{	
		#region PRIVATE DATA
		private bool m_bValue;
		private static int Version = 2;
		#endregion PRIVATE DATA

		#region INIT
		public CmpBool(bool bValue) 
		{
			m_bValue = bValue;
			m_eType= EDataType.CmpBool;
		}
		#endregion INIT
		
		#region PROPERTY ACCESS
		public bool Value 
		{
			get 
			{
				return m_bValue;
			}
			set
			{
				m_bValue = value;
			}
		}

		public override string ValueString
		{
			get
			{
				// bool.ToString gives "True" or "False" here, while GetPropertyAsString and
				// ToString(VarManager) give "1" or "0".
				return Value.ToString();
			}
		}
		#endregion PROPERTY ACCESS

		#region READ/WRITE XML
		static public bool operator==(CmpBool b1, CmpBool b2)
		{
			return b1.Value == b2.Value && b1.Variable == b2.Variable;
		}

		static public bool operator!=(CmpBool b1, CmpBool b2)
		{
			return b1.Value != b2.Value || b1.Variable != b2.Variable;
		}

		public override Excel.Xml.XmlElementPlus GetXmlElement(Excel.Xml.XmlDataDocumentPlus xmlDocument, string name)
		{
			Excel.Xml.XmlElementPlus xmlElement = xmlDocument.CreateElement(name, Version);
			xmlElement.SetAttributeBool("value", Value);
			xmlElement.SetAttributeString("variable", Variable);
			xmlElement.SetAttributeBool("Override", m_bIsOverride);

			return xmlElement;
		}

		public override void SetXmlElement(Excel.Xml.XmlElementPlus xmlElement)
		{
			Value = xmlElement.GetAttributeBool("value");
			Variable = xmlElement.GetAttributeString("variable");
			if (xmlElement.Version >=2)
			{
				m_bIsOverride = xmlElement.GetAttributeBool("Override");
			}
		}

		public override void ReadXmlFile(ref XmlTextReader XmlReader)
		{
			string elementText = XmlReader.ReadElementString();
			// Convert.ToBoolean accepts "True" or "False" in any case and throws FormatException
			// on other text.
			Value = Convert.ToBoolean(elementText);
			Variable = XmlReader.ReadElementString();
		}
		#endregion READ/WRITE XML
		#region OVERRIDES
		public override string GetPropertyAsString(
			CVariableManager VarManager, ref bool IsVariable)
		{
			string zRes="";
			IsVariable=false;

			CVariable Var=	VarManager.GetVariable(Variable);

			if (Variable=="")
			{
				// Unbound values are written as 1 or 0, and bound names follow the same three
				// outcomes as the other types.
				int nValue=0;
				if (Value)
				{
					nValue=1;
				}

				zRes=nValue.ToString();
			}
			else if (Var!=null)
			{
				IsVariable=true;
				zRes=Variable;
			}
			return zRes;	
		}

		public override string ToString(CVariableManager VarManager, bool bufferNumberOnly)
		{
			string zRes="";
			// Falls back to "1" or "0", matching GetPropertyAsString rather than ValueString.
			if ((zRes = base.ToString(VarManager, bufferNumberOnly))=="")
				zRes = Value ? "1" : "0";
			return zRes;
		}
		#endregion OVERRIDES
	}
}
