/*
 * Carries one error report: a number, severity and source strings, a message and a help text, each
 * as a read-write property. The public parameterless constructor and public properties let
 * XmlSerializer create and fill instances, and the five-argument constructor sets every field in
 * one call.
 */
using System.Xml.Serialization;

namespace LORDERIA.ObjectLibrary
{
    [XmlInclude(typeof(ErrorMessageItem))]
    public class ErrorMessageItem
    {
        /// <summary>
        /// Leaves every string null and ErrorNumber 0.
        /// </summary>
        public ErrorMessageItem()
        {
        }

        /// <summary>
        /// The argument order is number, severity, source, message, help text, so severity comes
        /// before source even though the properties list Source first.
        /// </summary>
        public ErrorMessageItem(int errorNo, string severity, string src, string msg, string helpMsg)
        {
            this.errorNo = errorNo;
            source = src;
            message = msg;
            this.severity = severity;
            this.helpMsg = helpMsg;
        }

        /// <value>
        /// Gets or Sets the Source.
        /// </value>
        public string Source
        {
            get
            {
                return source;
            }

            set
            {
                source = value;
            }
        }

        /// <value>
        /// Gets or Sets the Severity.
        /// </value>
        public string Severity
        {
            get
            {
                return severity;
            }

            set
            {
                severity = value;
            }
        }



        /// <value>
        /// Gets or Sets the ErrorMessage.
        /// </value>
        public string Message
        {
            get
            {
                return message;
            }

            set
            {
                message = value;
            }
        }


        /// <value>
        /// Gets or Sets the HelpMessage.
        /// </value>
        public string HelpMessage
        {
            get
            {
                return helpMsg;
            }

            set
            {
                helpMsg = value;
            }
        }

        /// <value>
        /// Gets or Sets the Error Detail No.
        /// </value>
        public int ErrorNumber
        {
            get
            {
                return errorNo;
            }

            set
            {
                errorNo = value;
            }
        }
        /// <summary>
        /// Each field backs exactly one property of the same meaning, and no property validates or
        /// transforms its value.
        /// </summary>
        private int errorNo;
        private string helpMsg;
        private string message;
        private string severity;
        private string source;
    }
}
