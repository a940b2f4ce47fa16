/*
 * Returns the 3D page's prompt texts by key from the embedded resources named FenneLin.TDResource,
 * in the current UI culture, through one shared ResourceManager.
 */
using System.Resources;

namespace FenneLin
{
    /// <summary>
    /// 3D页面的提示文字 (TDResource.resx)
    /// </summary>
    internal class TDResource
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created on first use and then reused by every text property; GetString returns
                // null for a key found in no culture's resources.
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("FenneLin.TDResource", typeof(TDResource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string _1 { get { return ResourceManager.GetString("_1"); } }
        internal static string _2 { get { return ResourceManager.GetString("_2"); } }
        internal static string _3 { get { return ResourceManager.GetString("_3"); } }
        internal static string _4 { get { return ResourceManager.GetString("_4"); } }
        internal static string _6 { get { return ResourceManager.GetString("_6"); } }
    }
}
