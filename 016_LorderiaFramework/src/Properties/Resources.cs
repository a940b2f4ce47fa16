/*
 * Looks up localized strings by resource name through one shared ResourceManager. GetString uses
 * the current UI thread's culture to choose the translation.
 */
using System.Resources;

namespace Lorderia.Framework.Properties
{
    /// <summary>
    /// The library's texts, from Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("Lorderia.Framework.Properties.Resources", typeof(Resources).Assembly);

        internal static string LicenseValidtaionMessage
        {
            get { return resourceManager.GetString("LicenseValidtaionMessage"); }
        }
    }
}
