using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Configuration;
using System.Diagnostics;
using System.Threading;
using System.Collections;

namespace Ixtador.Framework.Logging
{
    /// <summary>
    /// The LogManager acts as the LogRepository, allowing configuration of listeners, controlling the flow
    /// of logging events to listeners through a set of filters, and instantiating ILogger instances.
    /// 
    /// ILogger instances should be created through a call to LogManager.GetLogger rather than through constructors.
    /// </summary>
    /// <example>
    /// LogManager.LoadConfiguration(@"
    /// <logging>
    ///    <listener Type='Ixtador.Framework.Logging.LogWindowListener, Ixtador.Framework'>
    ///        <FieldsToUpdate Value='None'/>
    ///    </listener>
    /// </logging>");
    /// 
    /// ILogger logger = LogManager.GetLogger(typeof(Form1));
    /// try
    /// {
    ///     // error prone code
    /// }
    /// catch(Exception ex)
    /// {
    ///     logger.Error(ex, "Error occurred");
    /// }
    /// </example>
    public static class LogManager
    {
        /// <summary>
        /// Holds the collection of log listeners.
        /// </summary>
        private static List<ILogListener> ourListeners = new List<ILogListener>();

        /// <summary>
        /// Caches the list of loggers.
        /// </summary>
        private static Hashtable ourLoggers = new Hashtable();
        
        /// <summary>
        /// Gets a list of the configured LogListeners.
        /// </summary>
        public static ICollection<ILogListener> Listeners
        {
            get { return ourListeners; }
        }

        private static void ProcessLogWithListener(ILogListener logListener, LogEntry logEntry)
        {
            // The entry is shared among listeners, so these fields are set on it just before each
            // listener that wants them.
            if ((logListener.FieldsToUpdate & LoggingFields.ThreadName) > 0)
            {
                logEntry.SetThreadName(System.Threading.Thread.CurrentThread.Name);
            }

            if ((logListener.FieldsToUpdate & LoggingFields.StackTrace) > 0)
            {
                // Skipping 3 frames drops this method, LogEvent and the Logger method that called
                // it, so the trace starts at the caller's code.
                StackTrace t = new StackTrace(3, true);
                logEntry.SetStackTrace(t.ToString().Trim());
            }

            logListener.Log(logEntry);
        }

        internal static void LogEvent(string loggerName, string level, Exception exception, string message, object[] args)
        {
            try
            {
                // Delivery to every listener happens under this one lock, so a slow listener such
                // as an unflushed file write blocks logging from all other threads.
                Monitor.Enter(((ICollection)ourListeners).SyncRoot);
                if (ourListeners.Count > 0)
                {
                    LogEntry theEntry = new LogEntry(loggerName, level, exception, message, args);
                    // Each listener's filters are tried in order. The first Accept or Deny ends
                    // the search, and a listener whose filters all return Neutral, or that has no
                    // filters, receives nothing.
                    foreach (ILogListener listener in ourListeners)
                    {
                        foreach (ILogFilter filter in listener.Filters)
                        {
                            FilterDecision decision = filter.Decide(theEntry);
                            if (decision == FilterDecision.Accept)
                            {
                                ProcessLogWithListener(listener, theEntry);
                                break;
                            }
                            else if (decision == FilterDecision.Deny)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(((ICollection)ourListeners).SyncRoot);
            }
        }

        /// <summary>
        /// Loads the logging configuration from the AppDomain default config file.
        /// </summary>
        public static void LoadConfigurationFromAppConfig()
        {
            LoggingSection configInfo = (LoggingSection)ConfigurationManager.GetSection("logging");
            // Configuration is appended, so loading twice registers every listener twice.
            ourListeners.AddRange(configInfo.Listeners);
        }

        /// <summary>
        /// Loads the logging configuration from the specified XML string.
        /// </summary>
        /// <example>
        /// LogManager.LoadConfiguration(@"
        /// <logging>
        ///    <listener Type='Ixtador.Framework.Logging.LogWindowListener, Ixtador.Framework'>
        ///        <FieldsToUpdate Value='None'/>
        ///    </listener>
        /// </logging>
        /// </example>
        /// <param name="configurationXml">raw text containing the configuration XML document</param>
        public static void LoadConfiguration(string configurationXml)
        {
            XmlTextReader reader = new XmlTextReader(new StringReader(configurationXml));
            reader.XmlResolver = null;
            LoggingSection configInfo = new LoggingSection();
            configInfo.DeserializeConfiguration(reader);
            // Listeners are added without taking the listener lock that LogEvent holds, so loading
            // while another thread is logging is not coordinated with it.
            ourListeners.AddRange(configInfo.Listeners);
        }

        /// <summary>
        /// Shuts down all registered listeners.  Clears the list of listeners.
        /// </summary>
        public static void Shutdown()
        {
            try
            {
                Monitor.Enter(((ICollection)ourListeners).SyncRoot);
                foreach (ILogListener listener in ourListeners)
                {
                    listener.Shutdown();
                }

                // After Clear, later log calls find no listeners and are dropped until
                // configuration is loaded again.
                ourListeners.Clear();
            }
            finally
            {
                Monitor.Exit(((ICollection)ourListeners).SyncRoot);
            }
        }

        /// <summary>
        /// Retrieves the ILogger with the specified type.
        /// </summary>
        /// <param name="loggerType">type of logger to create.</param>
        /// <returns>ILogger instance</returns>
        public static ILogger GetLogger(Type loggerType)
        {
            // Only the simple type name is used as the key, so types with the same name in
            // different namespaces share one logger.
            return LogManager.GetLogger(loggerType.Name);
        }

        /// <summary>
        /// Retrieves the ILogger with the specified type.
        /// </summary>
        /// <param name="loggerName">type of logger to create.</param>
        /// <returns>ILogger instance</returns>
        public static ILogger GetLogger(string loggerName)
        {
            try
            {
                // Loggers are cached by name, so every caller asking for the same name gets the
                // same instance.
                Monitor.Enter(ourLoggers.SyncRoot);
                if (ourLoggers.ContainsKey(loggerName))
                {
                    return ourLoggers[loggerName] as ILogger;
                }
                Logger logger = new Logger(loggerName);
                ourLoggers.Add(loggerName, logger);
                return logger;
            }
            finally
            {
                Monitor.Exit(ourLoggers.SyncRoot);
            }
        }
    }
}
