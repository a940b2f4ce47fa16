using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Globalization;

namespace Ixtador.Framework.Logging
{
	/// <summary>
	/// A log listener that writes log messages to a file.
	/// </summary>
	public sealed class FileLogListener : IDisposable, ILogListener
	{
        private string fileName;
        private bool flushImmediately;
        private bool append;
        private Collection<ILogFilter> filters;
        private LoggingFields updateFields;
        private StreamWriter writer;

		/// <summary>
		/// Creates a FileLogListener
		/// </summary>
        public FileLogListener()
		{
            this.filters = new Collection<ILogFilter>();
		}

        internal StreamWriter Writer
        {
            get { return this.writer; }
        }

        /// <summary>
		/// Gets or sets the fileName to write the log entries to.
		/// </summary>
		public string FileName
		{
            get { return this.fileName; }
            set { this.fileName = value; }
		}


		/// <summary>
		/// Gets or sets a value indicating whether the log file should be
		/// appended to (or overwritten).
		/// </summary>
		[DefaultValue(false)]
        public bool Append
		{
            get { return this.append; }
			set
			{
                this.append = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the listener should
		/// flush the log file after every entry.
		/// </summary>
		[DefaultValue(false)]
        public bool FlushImmediately
		{
            get { return this.flushImmediately; }
			set
			{
                this.flushImmediately = value;
			}
		}

        /// <summary>
        /// Gets the collection of filters to use when processing log messages.
        /// </summary>
        public ICollection<ILogFilter> Filters
        {
            get { return this.filters; }
        }

        /// <summary>
        /// Gets or sets the LoggingFields giving extra information to be logged.
        /// </summary>
        public LoggingFields FieldsToUpdate
        {
            get { return this.updateFields; }
            set { this.updateFields = value; }
        }

        /// <summary>
        /// The target path is resolved only here, so FileName changes after the first Log call have
        /// no effect until Shutdown or Dispose clears the writer.
        /// </summary>
        private void SetupWriter()
        {
            string fileToUse;

            if (Path.IsPathRooted(this.fileName))
            {
                fileToUse = this.fileName;
            }
            else
            {
                // A relative FileName is resolved against the application base directory, not the
                // current working directory. For example, "logs\app.log" lands under the folder
                // holding the executable.
                fileToUse = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.fileName);
            }

            // create the directory where the log file is going to be written to.
            string logDirectory = Path.GetDirectoryName(fileToUse);
            // A file name with no directory part yields an empty directory name, so this step
            // assumes FileName contains a folder once it has been combined with the base
            // directory.
            if (!Directory.Exists(logDirectory))
            {
                Directory.CreateDirectory(logDirectory);
            }

            // determine how to open the file. If the append flag is false, then a new file must be created, otherwise the log file is
            // appended.
            FileMode openFileMode = this.append ? FileMode.Append : FileMode.Create;

            // create a file stream to the log file and instantiate a stream writer.
            this.writer = new StreamWriter(new FileStream(fileToUse, openFileMode, FileAccess.Write, FileShare.Read));
        }

		/// <summary>
		/// Writes a log entry to the log file.
		/// </summary>
		/// <param name="logEntry">entry to log</param>
		public void Log(LogEntry logEntry)
		{
			// The file is opened lazily on the first entry, so a listener that never logs never
			// creates or truncates its file.
			if (this.writer == null)
			{
				SetupWriter();
			}

			// The "s" format gives a sortable timestamp such as 2000-01-31T13:05:09, so the
			// culture argument does not change its shape.
			this.writer.Write("{0} [{1}] ", logEntry.TimeStamp.ToString("s", CultureInfo.CurrentCulture), logEntry.Level);

            this.writer.Write(logEntry.LogMessage);

            // These flags decide which fields get written, and LogManager uses the same flags to
            // decide which fields it fills in before calling Log. The two must stay in agreement.
            if ((this.FieldsToUpdate & LoggingFields.ThreadName) > 0)
            {
                this.writer.Write(Resources.ThreadFlag, logEntry.ThreadName);
            }

            if ((this.FieldsToUpdate & LoggingFields.StackTrace) > 0)
            {
                writer.Write(logEntry.StackTrace);
            }

			this.writer.WriteLine();

            // Without FlushImmediately, entries stay buffered in the StreamWriter and can be lost
            // if the process ends before Shutdown or Dispose runs.
            if (this.flushImmediately)
			{
				this.writer.Flush();
			}
		}

		/// <summary>
		/// Flushes the log file, and shuts down the listener.
		/// </summary>
		public void Shutdown()
		{
            if (this.writer != null)
            {
                this.writer.Close();
                // Clearing the writer means a later Log call reopens the file, and with Append
                // false that reopen truncates the file.
                this.writer = null;
            }
        }

		/// <summary>
		/// Flushes the log file, and shuts down the listener.
		/// </summary>
		public void Dispose()
		{
            if (this.writer != null)
			{
                this.writer.Dispose();
                this.writer = null;
			}

			GC.SuppressFinalize(this);
		}
    }
}
