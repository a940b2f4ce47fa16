using System.Reflection;
using System.Resources;

namespace TORMENEX.CommandEditor
{
	/// <summary>
	/// The editor's texts, from the resource "&lt;assembly name&gt;.MultiLang": the key is "_"
	/// plus the number, as in TORMENEX's MultiLang.ml.
	/// </summary>
	internal class Localizer
	{
		private static ResourceManager ResMgr = new ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".MultiLang", Assembly.GetExecutingAssembly());

		public static string ml_string(int StringID, string Text)
		{
			return ResMgr.GetString("_" + StringID.ToString());
		}
	}
}
