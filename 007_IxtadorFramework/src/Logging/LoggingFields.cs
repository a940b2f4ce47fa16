using System;

namespace Ixtador.Framework.Logging
{
    /// <summary>
    /// An enumeration of the Fields on LogEntry that can be populated by the logging process.
    /// </summary>
    [FlagsAttribute]
    public enum LoggingFields
    {
        /// <summary>
        /// No extra information.
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Populate the thread filed.
        /// </summary>
        ThreadName = 0x02,

        /// <summary>
        /// Populate the stack trace.
        /// </summary>
        StackTrace = 0x01
    }
}
