/*
 * Event arguments that carry an EN_Events type and an arbitrary tag object. Both are set by the
 * constructor and can be changed afterward through their properties.
 */
using System;

namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Summary description for LORDERIAEventArgs.
	/// </summary>
	public class LORDERIAEventArgs : EventArgs
	{
		public LORDERIAEventArgs(EN_Events eventType, object tag)
		{
			eventArgType = eventType;
			eventArgTag = tag;
		}

		EN_Events eventArgType;
		public EN_Events EventType
		{
			set
			{
				eventArgType = value;
			}
			get
			{
				return eventArgType;
			}
		}

		object eventArgTag;
		public object Tag
		{
			set
			{
				eventArgTag = value;
			}
			get
			{
				return eventArgTag;
			}
		}
	}
}
