/*
 * Ties one module name to every logging call. Both Log overloads pass that name, the level, the
 * format and its arguments to LogManager.bbu. The overload without an exception passes null in its
 * place.
 */
using System;
using System.Data.SqlClient;
using System.Management;
using Ixtador.Framework.Shapes;
using System.Xml.Serialization;
using Ixtador.Framework.Logging;
using Ixtador.Framework.Serialize;

namespace Ixtador.Framework
{
    sealed class ModuleLogger : ILogger
    {
        private string moduleName;

        internal ModuleLogger(string module)
        {
            moduleName = module;
        }

        public string Name
        {
            get
            {
                return moduleName;
            }
        }

        public void Log(string level, string format, params object[] args)
        {
            LogManager.bbu(moduleName, level, null, format, args);
        }

        public void Log(string level, Exception error, string format, params object[] args)
        {
            LogManager.bbu(moduleName, level, error, format, args);
        }
    }
}
