using System;
using System.Diagnostics;
using System.Globalization;

namespace Ixtador.Framework.Logging
{
    /// <summary>
    /// A single log entry, containing all the information to be captured about
    /// a logged event.
    /// </summary>
    public class LogEntry
    {
        private string logMessage;
        private string loggerName;
        private string level;
        private string format;
        private object[] formatArgs;
        private Exception exception;
        private DateTime timestamp;
        private string threadName;
        private string myStackTrace;

        /// <summary>
        /// Construct a new LogEntry
        /// </summary>
        /// <param name="loggerName">The name of the logger generating the log entry</param>
        /// <param name="level">The level of the log entry</param>
        /// <param name="exception">Exception captured, if any</param>
        /// <param name="message">The log message</param>
        /// <param name="messageArgs">The arguments to the log message</param>
        public LogEntry(string loggerName, string level, Exception exception, string message, object[] messageArgs)
        {
            // The timestamp is local time taken at construction, which is before any listener
            // runs, so every listener sees the same time for the entry.
            this.timestamp = DateTime.Now;
            this.loggerName = loggerName;
            this.level = level;
            this.exception = exception;
            this.format = message;
            this.formatArgs = messageArgs;
        }

        /// <summary>
        /// Gets the name of the logger that created this log entry
        /// </summary>
        public string LoggerName
        {
            get { return this.loggerName; }
        }

        /// <summary>
        /// Gets the log level of this log entry
        /// </summary>
        public string Level
        {
            get { return this.level; }
        }

        /// <summary>
        /// Gets the log message for this log entry
        /// </summary>
        public string LogMessage
        {
            get
            {
                // The message is formatted once, on first read, and then cached. An empty format
                // string is formatted again on every read because the cache test treats an empty
                // result as not yet built.
                if (String.IsNullOrEmpty(this.logMessage))
                {
                    // String.Format throws if the format refers to an argument index beyond
                    // messageArgs, and it throws on a null format. That surfaces when a listener
                    // or filter first reads the message.
                    this.logMessage = String.Format(CultureInfo.CurrentCulture, this.format, this.formatArgs);
                }
                return this.logMessage;
            }
        }

        /// <summary>
        /// Gets the exception captured with this log entry, if any
        /// </summary>
        public Exception Exception
        {
            get { return this.exception; }
        }

        /// <summary>
        /// Gets the timestamp of the log entry
        /// </summary>
        public DateTime TimeStamp
        {
            get { return this.timestamp; }
        }

        /// <summary>
        /// Gets the name of the thread that generated the log entry
        /// </summary>
        public string ThreadName
        {
            get { return this.threadName; }
        }

        /// <summary>
        /// LogManager sets this only for listeners that request ThreadName. Because the entry is
        /// shared, a later listener can still see a value set for an earlier one.
        /// </summary>
        internal void SetThreadName(string threadName)
        {
            this.threadName = threadName;
        }

        /// <summary>
        /// Gets the stack trace
        /// </summary>
        public string StackTrace
        {
            get { return this.myStackTrace; }
        }

        /// <summary>
        /// As with the thread name, the stack trace is written onto the shared entry, so it stays
        /// set for every listener processed after the first one that asked for it.
        /// </summary>
        internal void SetStackTrace(string stackTrace)
        {
            this.myStackTrace = stackTrace;
        }
    }
}
