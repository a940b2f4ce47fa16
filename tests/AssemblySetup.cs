using System;
using System.IO;
using System.Reflection;
using Xunit;

// The program's classes keep their state in static fields and in files beside the program, so
// the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests
{
    static class AssemblySetup
    {
        /// <summary>
        /// The program appends file names to AppDomain.CurrentDomain.BaseDirectory, which ends with a
        /// separator in a program. Under Mono, the AppDomain that xunit makes for the tests has it
        /// without one: put it back before any of the program's code runs.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void BaseDirectoryWithSeparator()
        {
            string appBase = AppDomain.CurrentDomain.BaseDirectory;
            if (appBase.EndsWith("/") || appBase.EndsWith("\\"))
                return;
            object setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(AppDomain.CurrentDomain);
            setup.GetType().GetField("application_base", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(setup, appBase + Path.DirectorySeparatorChar);
        }
    }
}
