/*
 * Looks up localized strings by numeric ID in the assembly's embedded "MultiLang" resources,
 * loaded once by the static constructor.
 */
using System.Reflection;
using System.Resources;
using System.Data;

namespace MultiLang {
  using System.Runtime.CompilerServices;

  internal class ml {
    private static ResourceManager ResMgr;

    static ml( ) {
      string assname = Assembly.GetExecutingAssembly().GetName().Name;
      ResMgr = new System.Resources.ResourceManager( assname + ".MultiLang", Assembly.GetExecutingAssembly() );
		}

    public static string ml_string( int StringID, string Text ) {
      // The key is "_" plus the ID, so 170 looks up "_170", and a missing key gives null.
      return ResMgr.GetString( "_" + StringID.ToString() );
    }

    public static string ml_resource( int StringID ) {
      return ResMgr.GetString( "_" + StringID.ToString() );
    }
  }
}
