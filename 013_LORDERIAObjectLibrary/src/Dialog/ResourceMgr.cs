/*
 * Looks up entries in the LORDERIA.ObjectLibrary.Dialog.PatternResource resources of this assembly
 * through one shared static ResourceManager. GetString returns the raw string entry. The
 * one-argument ResourceText casts the entry to string, so a missing key yields null. The
 * formatting overload passes the entry to string.Format and returns an empty string when the key
 * is missing.
 */
using System.Resources;

namespace LORDERIA.ObjectLibrary.Dialog
{
	public class ResourceMgr
	{
        private static ResourceManager comResource = new ResourceManager("LORDERIA.ObjectLibrary.Dialog.PatternResource",typeof(ResourceMgr).Assembly);
        public static string GetString(string displayName)
        {
            return comResource.GetString(displayName);
        }

		public static string ResourceText(string zKey)
		{
			string zInfoS = "";
			if(comResource != null)
			{
				zInfoS=(string)comResource.GetObject(zKey);
			}
			return zInfoS;
		}      

		public static string ResourceText(string zKey, params object[] Args)
		{
			string zInfoS = "";
			string zInfoF = "";
      
			if(comResource != null)
			{
				if((zInfoS=(string)comResource.GetObject(zKey))!=null)
				{
					zInfoF=string.Format(zInfoS, Args);
				}
			}
			return zInfoF;
		}       
	
	}
}
