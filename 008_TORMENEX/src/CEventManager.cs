using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using Excel.Xml;
namespace TORMENEX
{
	/// <summary>
	/// This is the base class for all Event Managers that may be implemented.
	/// Person who is willing to develop Event Manager class needs to derive 
	/// this class as a base class.
	/// </summary>
	[Serializable]
	public abstract class CEventManager:IXmlElementPlus
	{
		private CLaser			m_LaseObject;

		/// <summary>
		/// default constructor for this class
		/// </summary>
		public CEventManager()
		{
			// No laser is attached on construction, so assign LaseObject before running events.
			this.m_LaseObject		=	null;
		}
		public CLaser LaseObject
		{
			get{return m_LaseObject;}
			set{this.m_LaseObject=value;}
		}

		#region Variable List
		/// <summary>
		/// Specify the Variable List to be used when executing the events
		/// </summary>
		/// <param name="VarList">ArrayList which contains VariableInfo classes.</param>
		public abstract void SetVariableList(ArrayList VarList);
		#endregion
		#region Event Management
		/// <summary>
		/// Add, edit, delete, reorder and rename all take the EEventType whose list they act on,
		/// and the named ones find the event by name within that list.
		/// </summary>
		public abstract bool AddEvent(EEventType eEventType,System.Drawing.Point ptWndPos);
		public abstract bool EditEvent(string zEventName,EEventType eEventType);
		public abstract bool DeleteEvent(string zEventName,EEventType eEventType);
		public abstract bool ChangeEventOrder(string zEventName,EEventType eEventType,bool IsUp);
		public abstract ArrayList GetEventList(EEventType Type);
		#endregion
		#region Read and Write Events
		public abstract void ReadXmlFile(ref XmlTextReader XmlReader,EEventType eventType);
		public abstract XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument,string name);
		public abstract void SetXmlElement(XmlElementPlus xmlElement);

		#endregion
		/// <summary>
		/// Like AddEvent, but the caller also states which supported event kind to create.
		/// </summary>
		public abstract bool AddEventEx(ESupportedEvents eSelectedEventType,EEventType eEventType,Point ptWndPos);

		#region IBasicEvent 멤버

		public abstract bool RenameEvent(string zEventName, string zNewName, EEventType eEventType);

		#endregion
	}
}
