using System;
using System.IO;
using System.Windows.Forms;
using CommandEditorExample;

/// <summary>
/// Opens the .CMD file given in the editor hosted by HostForm, saves it, which makes the editor
/// ask its host to compile it, prints the request and closes. The editor takes Windows paths
/// (MONO_IOMAP=all maps them on Linux).
/// </summary>
internal static class Program
{
	[STAThread]
	private static void Main(string[] args)
	{
		string zFileName = Path.GetFullPath(args.Length > 0 ? args[0] : "job.CMD").Replace('/', '\\');
		if (!File.Exists(zFileName))
			File.WriteAllText(zFileName, "! a laser command file\r\nFOR i = 1 TO 2\r\nNEXT i\r\n");
		HostForm form = new HostForm();
		form.Request += e => Console.WriteLine("The editor asks its host: " + e.Message + " " + e.Object);
		form.Shown += delegate
		{
			form.Editor.Open(zFileName);
			form.Editor.Save();
			form.Close();
		};
		Application.Run(form);
	}
}
