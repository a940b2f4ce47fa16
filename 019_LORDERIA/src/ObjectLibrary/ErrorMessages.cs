using System.IO; 
using System.Xml.Serialization;
using System.Collections;
using System;

namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// List of error items that can be turned into one XML string.
    /// </summary>
    [Serializable()]
    public class ErrorMessages
    {
        private System.Collections.ArrayList messages;

        public ErrorMessages()
        {
            messages = new System.Collections.ArrayList();
        }

        /// <summary>
        /// These attributes let XmlSerializer write each ArrayList entry as an ErrorMessageItem;
        /// items of another type would make serialization fail.
        /// </summary>
        [XmlArray]
        [XmlArrayItem(typeof(ErrorMessageItem))]
        public System.Collections.ArrayList Messages
        {
            get { return messages; }

            // The setter replaces the list; a null value makes AddError and ClearErrors throw.
            set { messages = value; }
        }

        /// <summary>
        /// This adds the passed in error to the messages collection
        /// </summary>
        public void AddError(ErrorMessageItem error)
        {
            this.messages.Add(error);
        }

        /// <summary>
        /// This will return the error string which will conatin the list of
        /// all the errors in its structured XML format
        /// </summary>
        public string GetErrorString()
        {
            // A new serializer is made on every call, so the string reflects the messages at the
            // time of the call.
            System.IO.StringWriter writer = new System.IO.StringWriter();
            XmlSerializer serializer = new XmlSerializer(typeof(ErrorMessages));
            serializer.Serialize(writer, this);

            return writer.ToString();
        }

        /// <summary>
        ///	This clears all the errors in the collection
        /// </summary>
        public void ClearErrors()
        {
            this.messages.Clear();
        }
    }
}
