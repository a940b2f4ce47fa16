/*
 * Layers live in Project.m_Layers and texts in Layer.m_Elements, and every child gets SetParent
 * before it is stored. Saving walks down the tree: each level lets its base class build the
 * element, then appends one element per child. Loading walks down the same way: each level lets
 * its base read first, clears its list, then rebuilds its children through AddLayer("") or
 * AddText(""). Because of that, every restored child is parented and listed before its own
 * SetXmlElement fills it in.
 */
using System.Collections;
using System.Drawing;
using System.Xml;
using Excel.Xml;
using TORMENEX;

// The classes a program that uses TORMENEX hands in: its project, layer and text, which keep their
// children and write them after the library's own elements, and the job template, variable and
// event managers that the library saves with each item.
namespace TormenexExample
{
	public class Project : CProject
	{
		/// <summary>
		/// Layers hands out this same list, and GetXmlElement casts every entry to Layer, so only
		/// Layer objects may be added to it.
		/// </summary>
		ArrayList m_Layers = new ArrayList();

		public Project()
		{
			LmsJobTemplate = new Template();
			SetVariableManager(new Variables(this));
			SetEventManager(new Events());
		}

		public override ArrayList Layers { get { return m_Layers; } }

		public Layer AddLayer(string zName)
		{
			Layer layer = new Layer();
			layer.Name = zName;
			// The parent is set before the layer is listed, so the layer is never in the list
			// without its project.
			layer.SetParent(this);
			m_Layers.Add(layer);
			return layer;
		}

		public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
		{
			XmlElementPlus xmlElement = base.GetXmlElement(xmlDocument, name);
			foreach (Layer layer in m_Layers)
				xmlElement.AppendChild(layer.GetXmlElement(xmlDocument, ""));
			return xmlElement;
		}

		public override void SetXmlElement(XmlElementPlus xmlElement)
		{
			base.SetXmlElement(xmlElement);
			// The list is cleared after the base has read its part, so loading into a project that
			// already had layers replaces them rather than adding to them.
			m_Layers.Clear();
			// The relative XPath "Layer" matches direct children only, so elements nested deeper
			// are not read as layers here.
			foreach (XmlElementPlus xmlLayer in xmlElement.SelectNodes("Layer"))
				AddLayer("").SetXmlElement(xmlLayer);
		}

		public void Save(string zFileName)
		{
			XmlDataDocumentPlus xmlDocument = new XmlDataDocumentPlus();
			// The project element becomes the root of the new document, and Load reads it back
			// from there.
			xmlDocument.AppendChild(GetXmlElement(xmlDocument, ""));
			xmlDocument.Save(zFileName);
		}

		public static Project Load(string zFileName)
		{
			XmlDataDocumentPlus xmlDocument = new XmlDataDocumentPlus();
			xmlDocument.Load(zFileName);
			Project project = new Project();
			// The document's first child is taken to be the project element, which is the one node
			// Save appends.
			project.SetXmlElement(xmlDocument.FirstChild);
			return project;
		}
	}

	public class Layer : CLayer
	{
		ArrayList m_Elements = new ArrayList();

		public Layer() { SetEventManager(new Events()); }

		public override ArrayList Elements { get { return m_Elements; } }

		public Text AddText(string zText)
		{
			Text text = new Text();
			// The string goes into the Value of the item's Text property before the item is
			// parented and listed.
			text.Text.Value = zText;
			text.SetParent(this);
			m_Elements.Add(text);
			return text;
		}

		public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
		{
			XmlElementPlus xmlElement = base.GetXmlElement(xmlDocument, name);
			foreach (Text text in m_Elements)
				xmlElement.AppendChild(text.GetXmlElement(xmlDocument, ""));
			return xmlElement;
		}

		public override void SetXmlElement(XmlElementPlus xmlElement)
		{
			base.SetXmlElement(xmlElement);
			// As in Project, the list is cleared so that a reload does not duplicate texts.
			m_Elements.Clear();
			foreach (XmlElementPlus xmlText in xmlElement.SelectNodes("Text"))
				AddText("").SetXmlElement(xmlText);
		}
	}

	public class Text : CText
	{
		/// <summary>
		/// Only an own event manager is added here; reading and writing the text itself is left to
		/// CText.
		/// </summary>
		public Text() { SetEventManager(new Events()); }
	}

	/// <summary>
	/// No job wizard: a new job is always a plain one.
	/// </summary>
	public class Template : JobTemplate
	{
		/// <summary>
		/// recentFileIndex -1 and an empty lmtName go with the NewJob result, so no recent file and
		/// no template name are picked.
		/// </summary>
		public override EJobWizardReturn New(out int recentFileIndex, out string lmtName) { recentFileIndex = -1; lmtName = ""; return EJobWizardReturn.NewJob; }
		public override bool Edit() { return false; }
		/// <summary>
		/// An empty JobTemplate element is written, and SetXmlElement ignores what it receives, so
		/// a template carries no data across a save.
		/// </summary>
		public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name) { return xmlDocument.CreateElement("JobTemplate", 1); }
		public override void SetXmlElement(XmlElementPlus xmlElement) { }
	}

	/// <summary>
	/// The project's variables by name, saved as Variable elements.
	/// </summary>
	public class Variables : CVariableManager
	{
		/// <summary>
		/// Keyed by variable name, so two variables with the same name cannot both be held.
		/// </summary>
		Hashtable m_Variables = new Hashtable();

		public Variables(CLaser project) : base(project) { }

		/// <summary>
		/// The Hashtable indexer yields null for an unknown name, so this returns null rather than
		/// throwing.
		/// </summary>
		public override CVariable GetVariable(string zVariable) { return (CVariable)m_Variables[zVariable]; }
		public override bool IsVariableExist(string zVariableName) { return m_Variables.ContainsKey(zVariableName); }
		/// <summary>
		/// zAddress is ignored; the result is a new list of all variables, in the Hashtable's
		/// unspecified order.
		/// </summary>
		public override ArrayList GetVariableList(string zAddress) { return new ArrayList(m_Variables.Values); }
		public override ArrayList GetVariableList(string zAddress, EDataType DataType)
		{
			ArrayList list = new ArrayList();
			foreach (CVariable v in m_Variables.Values)
				if (v.Type == DataType)
					list.Add(v);
			return list;
		}
		/// <summary>
		/// All three overloads drop their extra arguments (initial value, address, external flag)
		/// and pass "" as the third constructor argument; the address overload always makes a
		/// non-array variable.
		/// </summary>
		public override CVariable AddVariable(string zName, EDataType eType, bool isArray, bool bCreatedExternally) { return Add(new CVariable(zName, eType, "", isArray)); }
		public override CVariable AddVariable(string zName, string zInitValue, EDataType eType, bool isArray) { return Add(new CVariable(zName, eType, "", isArray)); }
		public override CVariable AddVariable(string zName, EDataType eType, string zAddress) { return Add(new CVariable(zName, eType, "", false)); }
		/// <summary>
		/// Assigning through the indexer replaces any variable already under that name instead of
		/// throwing, as Hashtable.Add would.
		/// </summary>
		CVariable Add(CVariable v) { m_Variables[v.Name] = v; return v; }
		/// <summary>
		/// Reports whether the name existed before removal; removing a missing name changes nothing
		/// and returns false.
		/// </summary>
		public override bool RemoveVariable(string zVariableName) { bool b = IsVariableExist(zVariableName); m_Variables.Remove(zVariableName); return b; }
		public override bool RemoveVariable(CVariable variable) { return RemoveVariable(variable.Name); }
		/// <summary>
		/// The property is bound to the name even when no such variable exists; the return value
		/// only tells whether it exists.
		/// </summary>
		public override bool SetAssignee(string zVarName, CmpBase Property) { Property.Variable = zVarName; return IsVariableExist(zVarName); }
		public override bool ResetAssignee(CmpBase Property) { Property.Variable = ""; return true; }
		/// <summary>
		/// Launching and the execution hooks do nothing, and each returns false or 0.
		/// </summary>
		public override bool Launch(Point ptTopLeft) { return false; }
		public override int ExecutePBMode(CCmdArg e) { return 0; }
		public override int Execute(CCmdArg e) { return 0; }
		public override int OnInitialize(CCmdArg e) { return 0; }
		public override int OnExit(CCmdArg e) { return 0; }
		public override int SavePersistantVars(string zFileName) { return 0; }
		public override void ResetPBMode() { }
		public override void ReadXmlFile(ref XmlTextReader XmlReader) { }

		public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
		{
			XmlElementPlus xmlElement = xmlDocument.CreateElement("VariableManager", 1);
			foreach (CVariable v in m_Variables.Values)
				xmlElement.AppendChild(v.GetXmlElement(xmlDocument, ""));
			return xmlElement;
		}

		public override void SetXmlElement(XmlElementPlus xmlElement)
		{
			// Clearing first makes a load replace the variables; each CVariable is filled before
			// Add, because Add keys on a Name that is only known after reading, and a repeated
			// name in the file keeps the last one.
			m_Variables.Clear();
			foreach (XmlElementPlus xmlVariable in xmlElement.SelectNodes("Variable"))
			{
				CVariable v = new CVariable("");
				v.SetXmlElement(xmlVariable);
				Add(v);
			}
		}
	}

	/// <summary>
	/// An item's pre- and post-events; this host defines no kinds of event, so the lists stay
	/// empty.
	/// </summary>
	public class Events : CEventManager
	{
		ArrayList m_PreEvents = new ArrayList();
		ArrayList m_PostEvents = new ArrayList();

		/// <summary>
		/// Any type other than PreEvent gets the post-event list.
		/// </summary>
		public override ArrayList GetEventList(EEventType Type) { return Type == EEventType.PreEvent ? m_PreEvents : m_PostEvents; }
		public override void SetVariableList(ArrayList VarList) { }
		public override bool AddEvent(EEventType eEventType, Point ptWndPos) { return false; }
		public override bool AddEventEx(ESupportedEvents eSelectedEventType, EEventType eEventType, Point ptWndPos) { return false; }
		public override bool EditEvent(string zEventName, EEventType eEventType) { return false; }
		public override bool DeleteEvent(string zEventName, EEventType eEventType) { return false; }
		public override bool ChangeEventOrder(string zEventName, EEventType eEventType, bool IsUp) { return false; }
		public override bool RenameEvent(string zEventName, string zNewName, EEventType eEventType) { return false; }
		public override void ReadXmlFile(ref XmlTextReader XmlReader, EEventType eventType) { }
		/// <summary>
		/// An empty EventManager element is written and nothing is read back, so both lists start
		/// empty after a load.
		/// </summary>
		public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name) { return xmlDocument.CreateElement("EventManager", 1); }
		public override void SetXmlElement(XmlElementPlus xmlElement) { }
	}
}
