using System;
using System.Collections;
using System.Xml.Serialization;
using System.IO;


namespace LORDERIA.ObjectLibrary
{
	/// <summary>
	/// Errors database contains the latest error messages
	/// </summary>
	[Serializable]
	public class ErrorMessages
	{
		ArrayList messages = new ArrayList();

		/// <summary>
		/// Array list of all error messages
		/// </summary>
		[XmlArray]
		[XmlArrayItem(typeof(ErrorMessageItem))]
		public ArrayList Messages {
			get { return messages; }
			set { messages = value; }
		}

		public void AddError(ErrorMessageItem error)
		{
			messages.Add(error);
		}

		public void ClearErrors()
		{
			// This clears the list that the Messages property returned, so a reference obtained
			// earlier also becomes empty.
			messages.Clear();
		}

		public string GetErrorString()
		{
			StringWriter writer = new StringWriter();
			// A new serializer is built on every call. The output includes all messages currently
			// held, and an empty list still produces a valid document.
			XmlSerializer ser = new XmlSerializer(typeof(ErrorMessages));
			ser.Serialize(writer, this);
			return writer.ToString();
		}
	}
}
