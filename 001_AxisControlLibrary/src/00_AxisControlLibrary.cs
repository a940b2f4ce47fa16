/*
 * Defines the event data for axis position strings, two WinForms helpers, and AxisCreator, which
 * builds axis objects from plug-in assemblies. AxisCreator reads the shared Config singleton to
 * decide whether an axis is enabled and daisy-chained. It then loads a DLL named in that axis's
 * settings from the startup folder and picks the first class in it that implements the requested
 * interface. It instantiates that class and calls Setup with the axis parameters. Load failures go
 * out through the ReportError event, and loaded assemblies are cached by path until Dispose drops
 * the cache.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AxisControlLibrary.Configuration;
using CommonAxisTypes;

namespace AxisControlLibrary
{
    public class AxisPositionEventArgs : EventArgs
    {
        private readonly string position;
        public AxisPositionEventArgs(string position)
        {
            this.position = position;
        }

        public string Position
        {
            get { return position; }
        }
    }

    public static class ExtensionMethods
    {
        /// <summary>
        /// Off the UI thread the action is queued with BeginInvoke, so this returns before the
        /// action runs. On the UI thread it runs inline, after a full memory barrier.
        /// </summary>
        public static void ThreadSafeText(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke((MethodInvoker)(() => action.Invoke()));
            }
            else
            {
                Thread.MemoryBarrier();
                action.Invoke();
            }
        }

        /// <summary>
        /// Right-to-left comes from the owner's RightToLeft when the owner is a Control, otherwise
        /// from the current UI culture. Right-to-left adds RightAlign and RtlReading; the default
        /// button is always Button1.
        /// </summary>
        public static DialogResult RightToLeftAwareMessageBox(this IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            bool RTL;

            var owner1 = owner as Control;
            if (owner1 != null)
            {
                RTL = owner1.RightToLeft == RightToLeft.Yes;
            }
            else
            {
                RTL = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft;
            }

            if (RTL)
            {
                MessageBoxOptions options = MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading;
                return MessageBox.Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, options);
            }
            else
            {
                return MessageBox.Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0);
            }
        }
    }
    #region AxisCreator

    internal class AxisCreator : IErrorHandler, IDisposable
    {
        private readonly string applicationStartupPath;
        private readonly Config config;

        /// <summary>
        /// Backing delegate for ReportError; it is null while nobody subscribes, which
        /// OnReportError checks before raising.
        /// </summary>
        private EventHandler<MessageEventArgs> reportError;

        internal AxisCreator(string applicationStartupPath)
        {
            this.applicationStartupPath = applicationStartupPath;
            config = Config.Instance;
        }

        public event EventHandler<MessageEventArgs> ReportError
        {
            add { reportError += value; }
            remove { reportError -= value; }
        }

        /// <summary>
        /// The stored integer is cast straight to Unit, so it must match a Unit value.
        /// </summary>
        internal Unit Units
        {
            get { return (Unit)config.Units.Value; }
        }
        
        public void Dispose()
        {
            if (loadedAssemblies != null)
            {
                loadedAssemblies.Clear();
                loadedAssemblies = null;
            }
        }

        /// <summary>
        /// Returns null whenever the axis is disabled, has the wrong daisy-chain flag for the key,
        /// its module cannot be loaded, or no class in it implements the needed interface. Callers
        /// must handle a null result.
        /// </summary>
        internal IAxis FactoryMethod(AxisKey key)
        {
            AxisType axisType;
            Assembly assembly;
            IAxis axis = null;

            switch (key)
            {
                // The combined XY axis needs X enabled with its daisy-chain flag set, plus Y
                // enabled. It loads the module named in X's settings, and Setup receives Y's
                // parameters first, then X's.
                case AxisKey.XY:
                    if ((config[AxisType.X].IsEnable.Value) && (config[AxisType.X].Daisychain.Value) && (config[AxisType.Y].IsEnable.Value))
                    {
                        if (LoadExternalModule(AxisType.X, out assembly))
                        {
                            if (CreateInstance(out axis, assembly, "IDaisyChainedAxis"))
                            {
                                ((IDaisyChainedAxis)axis).Setup(config[AxisType.Y].GetAxisParameters(), config[AxisType.X].GetAxisParameters());
                            }
                        }
                    }

                break;
                // X, Y and Z share one pattern: enabled and not daisy-chained, then Setup with
                // false as the second argument.
                case AxisKey.X:
                    axisType = AxisType.X;
                    if ((config[axisType].IsEnable.Value) && (!config[axisType].Daisychain.Value))
                    {
                        if (LoadExternalModule(axisType, out assembly))
                        {
                            if (CreateInstance(out axis, assembly, "ISingleAxis"))
                            {
                                ((ISingleAxis)axis).Setup(config[axisType].GetAxisParameters(), false);
                            }
                        }
                    }

                break;
                case AxisKey.Y:
                    axisType = AxisType.Y;
                    if ((config[axisType].IsEnable.Value) && (!config[axisType].Daisychain.Value))
                    {
                        if (LoadExternalModule(axisType, out assembly))
                        {
                            if (CreateInstance(out axis, assembly, "ISingleAxis"))
                            {
                                ((ISingleAxis)axis).Setup(config[axisType].GetAxisParameters(), false);
                            }
                        }
                    }

                break;
                case AxisKey.Z:
                    axisType = AxisType.Z;
                    if ((config[axisType].IsEnable.Value) && (!config[axisType].Daisychain.Value))
                    {
                        if (LoadExternalModule(axisType, out assembly))
                        {
                            if (CreateInstance(out axis, assembly, "ISingleAxis"))
                            {
                                ((ISingleAxis)axis).Setup(config[axisType].GetAxisParameters(), false);
                            }
                        }
                    }

                break;
                // R differs from the other single axes only by passing true to Setup.
                case AxisKey.R:
                    axisType = AxisType.R;
                    if ((config[axisType].IsEnable.Value) && (!config[axisType].Daisychain.Value))
                    {
                        if (LoadExternalModule(axisType, out assembly))
                        {
                            if (CreateInstance(out axis, assembly, "ISingleAxis"))
                            {
                                ((ISingleAxis)axis).Setup(config[axisType].GetAxisParameters(), true);
                            }
                        }
                    }

                break;
            }

            return axis;
        }

        /// <summary>
        /// Takes the first class, in GetTypes order, whose interfaces include one with this name.
        /// It creates that class by full name with ignoreCase set. If no class matches, it returns
        /// false and axis stays null.
        /// </summary>
        private static bool CreateInstance(out IAxis axis, Assembly assembly, string interfaceName)
        {
            bool retVal = false;

            var types = assembly.GetTypes();

            var query = from t in types
                        where t.IsClass && (t.GetInterface(interfaceName) != null)
                        select t;

            axis = null;
            foreach (var type in query)
            {
                axis = (IAxis)assembly.CreateInstance(type.FullName, true);
                retVal = true;
                break;
            }

            return retVal;
        }

        /// <summary>
        /// Keyed by full DLL path, so axes whose settings name the same module share one loaded
        /// assembly instead of loading it twice.
        /// </summary>
        private Dictionary<string, Assembly> loadedAssemblies = new Dictionary<string, Assembly>(4);

        /// <summary>
        /// The path is the startup path, a backslash, ModuleName and ".dll"; a ModuleName of
        /// "Stage" gives "&lt;startup&gt;\Stage.dll". On every failure assembly is set to null and
        /// false is returned.
        /// </summary>
        private bool LoadExternalModule(AxisType axisType, out Assembly assembly)
        {
            bool retVal = false;
            string moduleName = applicationStartupPath + "\\" + (string)config[axisType].ModuleName +
                                ".dll";

            // A missing file is reported with an empty stack string because no exception exists to
            // take one from.
            if (File.Exists(moduleName))
            {
                try
                {
                    if (loadedAssemblies.ContainsKey(moduleName))
                    {
                        assembly = loadedAssemblies[moduleName];
                    }
                    else
                    {
                        assembly = Assembly.LoadFrom(moduleName);

                        loadedAssemblies.Add(moduleName, assembly);
                    }

                    retVal = true;
                }
                catch (FileLoadException fileEx)
                {
                    assembly = null;
                    retVal = false;
                    OnReportError("FileLoadException: " + fileEx.Message, fileEx.StackTrace);
                }
                catch (BadImageFormatException imageEx)
                {
                    assembly = null;
                    retVal = false;
                    OnReportError("BadImageFormatException: " + imageEx.Message, imageEx.StackTrace);
                }
                catch (System.Security.SecurityException secEx)
                {
                    assembly = null;
                    retVal = false;
                    OnReportError("SecurityException: " + secEx.Message, secEx.StackTrace);
                }
            }
            else
            {
                assembly = null;
                retVal = false;
                OnReportError("Could not find " + moduleName + " to load.", string.Empty);
            }

            return retVal;
        }

        /// <summary>
        /// Subscribers run synchronously on the thread that called FactoryMethod.
        /// </summary>
        private void OnReportError(string message, string stack)
        {
            if (reportError != null)
            {
                reportError(this, new MessageEventArgs(message, stack));
            }
        }
    }
    #endregion
}
