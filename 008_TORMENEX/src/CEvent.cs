/*
 * Abstract base for events tied to a CLaser object, holding the event type, category and ID shared
 * by all events. Both constructors start an event as a PreEvent with category and ID zero; the
 * parameterless one leaves the laser unset until it is assigned through LaseObject. The base XML
 * methods persist only the event type. Subclasses supply indexed property descriptions, values and
 * parameters, execution, and reading from an XML text reader.
 */
using System;
using System.Xml;
using Excel.Xml;

namespace TORMENEX
{
	/// <summary>
	/// Base class for all events.
	/// </summary>
	[Serializable]
	public abstract class CEvent:IXmlElementPlus
	{
		public CEvent(CLaser laserObj)
		{
			this.m_eEventType		=	EEventType.PreEvent;
			this.m_LaserObj			=	laserObj;
			this.m_nEventCategory	=	0;
			this.m_nEventID			=	0;
		}

		/// <summary>
		/// The laser object stays null here, so callers must set LaseObject before anything needs
		/// it.
		/// </summary>
		public CEvent()
		{
			this.m_eEventType		=	EEventType.PreEvent;
			this.m_nEventCategory	=	0;
			this.m_nEventID			=	0;
		}
		///////////////////////////////////////////////////////////////
		//Store and load the event as XML
		///////////////////////////////////////////////////////////////
		public virtual XmlElementPlus GetXmlElement(Excel.Xml.XmlDataDocumentPlus xmlDocument,string name)
		{
			// The name argument is ignored; the element is always named Event and stamped with
			// m_version.
			XmlElementPlus xmlElement	= xmlDocument.CreateElement("Event",m_version);
			xmlElement.SetAttributeEnum("eventtype",EventType);
			return xmlElement;
		}
		public virtual void SetXmlElement(XmlElementPlus xmlElement)
		{
			this.EventType		= (EEventType)xmlElement.GetAttributeEnum("eventtype",this.EventType.GetType(),this.EventType.ToString());
		}
		///////////////////////////////////////////////////////////////
		//Behaviour
		///////////////////////////////////////////////////////////////
		public abstract CPropertyItem GetProperty(int nIndex);
		public abstract object GetValue(int nIdx);
		public abstract void SetValue(int  nIdx,object o);
		public abstract int Execute(CCmdArg e);
		public abstract void ReadXmlFile(ref XmlTextReader XmlReader);
		public abstract bool	SetParameter(CmpBase xCmpBase,string strValue, bool bVariable);

		///////////////////////////////////////////////////////////////
		//Accessors
		///////////////////////////////////////////////////////////////
		public EEventType EventType
		{
			get{return m_eEventType;}
			set{this.m_eEventType=value;}
		}
		public virtual string Name
		{
			// Base events report an empty name and discard any assigned name; only overrides give
			// a real one.
			get {return "";}
			set{}
		}
		public CLaser LaseObject
		{
			get{return this.m_LaserObj;}
			set{this.m_LaserObj=value;}
		}
		public virtual string EventName
		{
			get { return "";}
		}
		public virtual int EventCategory
		{
			get{return this.m_nEventCategory;}
			set{this.m_nEventCategory=value;}
		}
		public virtual int EventID
		{
			get{return this.m_nEventID;}
			set{this.m_nEventID=value;}
		}
		// Data members
		private CLaser				m_LaserObj;
		private EEventType			m_eEventType;
		private int					m_nEventCategory;
		private int					m_nEventID;
		static int					m_version		=	1;
	}
}
