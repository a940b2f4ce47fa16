using System;
using System.Collections;
using System.Xml.Serialization;
using System.IO;
using LORDERIAGlobalDataManager;


namespace LORDERIA.ObjectLibrary
{
	public enum ErrorSeverityLevel { SUCCESS, INFORMATION, WARNING, ERROR } ;
	/// <summary>
	/// Latest error message structure
	/// </summary>
	[Serializable]
	public class ErrorMessageItem
	{
		/// <summary>
		/// Error message
		/// </summary>
		public string ErrorMessage { get; set; }

        /// <summary>
        /// Severity level: Success;Information;Warning;Error;
        /// </summary>
        public ErrorSeverityLevel SeverityLevel { get; set; }

        /// <summary>
        /// Full error message
        /// </summary>
        public string FullErrorMessage { get; set; }
	}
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
