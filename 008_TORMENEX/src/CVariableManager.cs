/*
 * Declares the contract for a variable manager: looking up, creating and removing named CVariable
 * objects, binding CmpBase properties to variables, integer-returning execution hooks, and XML
 * persistence through IXmlElementPlus. The constructor accepts a CLaser but keeps nothing from it,
 * so subclasses hold all of the state.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace TORMENEX
{
	/// <summary>
	/// Summary description for VariableManager.
	/// </summary>
	public abstract class CVariableManager : Excel.Xml.IXmlElementPlus
	{
		//===VARIABLE MANAGER - INIT===
		public CVariableManager(CLaser project)
		{
		}
		
		#region PROPERTY ACCESS
		#endregion PROPERTY ACCESS

		#region OVERRIDES
		public abstract bool Launch(Point ptTopLeft);

		public abstract ArrayList GetVariableList(string zAddress);
		public abstract ArrayList GetVariableList(string zAddress, EDataType DataType);
		/// <summary>
		/// The CmpBase subclasses call this with a property's variable name and treat a null result
		/// as an unresolved binding, falling back to the property's literal value.
		/// </summary>
		public abstract CVariable GetVariable(string zVariable);
		/// <summary>
		/// The three AddVariable overloads differ in what they take alongside the name and type: an
		/// external-creation flag, an initial value string, or an address, the last with no array
		/// flag.
		/// </summary>
		public abstract CVariable AddVariable(string zName, EDataType eType, bool isArray, bool bCreatedExternally);
		public abstract CVariable AddVariable(string zName, string zInitValue, EDataType eType, bool isArray);
		public abstract CVariable AddVariable(string zName, EDataType eType, string zAddress);
		public abstract bool RemoveVariable(string zVariableName);
		public abstract bool RemoveVariable(CVariable variable);
		public abstract bool SetAssignee(string zVarName, CmpBase Property);
		public abstract bool ResetAssignee(CmpBase Property);
		public abstract bool IsVariableExist(string zVariableName);
		public abstract int ExecutePBMode(CCmdArg e);
		public abstract int Execute(CCmdArg e);
		public abstract int OnInitialize(CCmdArg e);
		public abstract int OnExit(CCmdArg e);
		public abstract int SavePersistantVars(string zFileName);
		#endregion OVERRIDES

		#region READ/WRITE XML FILE
		public abstract void ReadXmlFile(ref XmlTextReader XmlReader);
		public abstract Excel.Xml.XmlElementPlus GetXmlElement(Excel.Xml.XmlDataDocumentPlus xmlDocument, string name);
		public abstract void SetXmlElement(Excel.Xml.XmlElementPlus xmlElement);
		#endregion READ/WRITE XML

		#region PB MODE
		public abstract void ResetPBMode();
		#endregion PB MODE
	}
}
