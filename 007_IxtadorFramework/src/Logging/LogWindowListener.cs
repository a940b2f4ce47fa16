using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Collections.ObjectModel;

namespace Ixtador.Framework.Logging
{
    /// <summary>
    /// A log listener that shows a user-visible log window
    /// </summary>
    public sealed class LogWindowListener : IDisposable, ILogListener
    {
        private Collection<ILogFilter> filters;
        private LoggingFields updateFields;
        private LogForm myForm;
        /// <summary>
        /// Entries pile up here until the form reads them. The list is shared with LogForm, which
        /// must lock on the same SyncRoot.
        /// </summary>
        private List<LogEntry> window = new List<LogEntry>();
        private int maxEntries = 2048;

        /// <summary>
        /// Creates a LogWindowListener.
        /// </summary>
        public LogWindowListener()
        {
            this.filters = new Collection<ILogFilter>();
            // An accept-all filter is present from the start, and filters from configuration are
            // added after it. Since the first decisive filter wins, those later filters never take
            // effect.
            this.filters.Add(new AcceptAllFilter());
            // Creating the listener starts a foreground thread running the window, which keeps the
            // process alive until that window closes.
            Thread t = new Thread(CreateLogWindow);
            // The call to initialize the Log Window must happen in a thread.  See CreateLogWindow for why.
            t.Start();
        }

        /// <summary>
        /// Gets the maximum number of log entries to keep.
        /// </summary>
        public int MaxLogEntries
        {
            get { return this.maxEntries; }
        }

        internal List<LogEntry> ShownBuffer
        {
            get { return this.window; }
        }
        
        /// <summary>
        /// Gets or sets the LoggingFields to update.
        /// </summary>
        public LoggingFields FieldsToUpdate
        {
            get { return this.updateFields; }
            set { this.updateFields = value; }
        }

        /// <summary>
        /// Gets the collection of filters to use when processing log messages.
        /// </summary>
        public ICollection<ILogFilter> Filters
        {
            get { return this.filters; }
        }

        /// <summary>
        /// Creates the log window in a different thread.  This is
        /// needed in order for the Log window to be shown when the main process
        /// window is closed, assuming the main window is the only UI thread.
        /// Without the window being created in the thread, when the main window
        /// goes away, the main program looks as though it exits, even though the
        /// log window is non-responsive.  To get around this, create the window
        /// in a new thread.  Then the main program will really shutdown when the last window
        /// exits.  Running the windows this way, allows the main window to exit before the
        /// logging window is finished with its messages.
        /// </summary>
        public void CreateLogWindow()
        {
            myForm = new LogForm();
            myForm.LoggingWindowListener = this;
            myForm.SetupLogWindow();
            myForm.ShowDialog();
        }

        /// <summary>
        /// Logs to the log window.
        /// </summary>
        /// <param name="logEntry">entry to log</param>
        public void Log(LogEntry logEntry)
        {
            // This operation will actually log to an internal buffer to get back to the user
            // quickly.  The log window will display the entries as it can.

            // This is going to be called from a multithreaded application, and we do
            // not want two threads trying to log at once.
            try
            {
                Monitor.Enter(((ICollection)window).SyncRoot);
                window.Add(logEntry);

                // Trimming happens only after the count passes twice the limit, and then it drops
                // the oldest maxEntries. With 2048, the buffer grows to 4097 and is cut back to
                // 2049.
                if (window.Count > maxEntries * 2)
                {
                    // We do not want excess log messages to sit in memory, the log window is only
                    // there to provide easy access to views for quick debugging, not permanent
                    // storage.
                    window.RemoveRange(0, this.maxEntries);
                }
            }
            finally
            {
                Monitor.Exit(((ICollection)window).SyncRoot);
            }            
        }

        /// <summary>
        /// Shuts down the log window.
        /// </summary>
        public void Shutdown()
        {
            // myForm is assigned on the window thread, so a Shutdown that comes soon after
            // construction can find it still null and leave the window open.
            if (myForm != null)
            {
                myForm.ShutdownLogWindow();
                myForm = null;
            }
        }

        /// <summary>
        /// Shuts down the log window and releases resources.
        /// </summary>
        public void Dispose()
        {
            this.Shutdown();
            GC.SuppressFinalize(this);
        }
    }
}
