using System.Collections.Generic;

namespace Lorderia.Framework
{
    /// <summary>
    /// The modules that a licence file unlocks, per platform: one set for add-ons (kh) and one for
    /// extension support (ki). A call with no platform and module empties the set.
    /// </summary>
    internal static class ar
    {
        private static readonly Dictionary<string, List<string>> addOnModules = new Dictionary<string, List<string>>();
        private static readonly Dictionary<string, List<string>> extensionModules = new Dictionary<string, List<string>>();
        private static bool extensionActive;
        private static bool externalValidation;

        internal static void kh(string platform, string module)
        {
            Register(addOnModules, platform, module);
        }

        internal static void ki(string platform, string module)
        {
            Register(extensionModules, platform, module);
        }

        /// <summary>Uses the extension set from now on.</summary>
        internal static void kk()
        {
            extensionActive = true;
        }

        /// <summary>Keeps the sets from being changed by the module's own licence file.</summary>
        internal static void kn()
        {
            externalValidation = true;
        }

        private static void Register(Dictionary<string, List<string>> modules, string platform, string module)
        {
            if (platform == null && module == null)
            {
                modules.Clear();
                return;
            }
            List<string> list;
            if (!modules.TryGetValue(platform, out list))
            {
                list = new List<string>();
                modules.Add(platform, list);
            }
            list.Add(module);
        }
    }
}
