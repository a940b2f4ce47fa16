using System;
using TormenexExample;

/// <summary>
/// Makes a project with one layer holding one text object, saves it to the XML file given (or
/// job.xml) and loads it back into a new project.
/// </summary>
internal static class Program
{
	private static void Main(string[] args)
	{
		string zFileName = args.Length > 0 ? args[0] : "job.xml";
		Project project = new Project();
		project.Name = "Job";
		Layer layer = project.AddLayer("Layer 1");
		Text text = layer.AddText("SN 0001");
		text.X.Value = 12.5;
		text.TextHeight.Value = 4;
		project.Save(zFileName);
		Console.WriteLine("Saved " + text.Address + " to " + zFileName);

		Project loaded = Project.Load(zFileName);
		Layer loadedLayer = (Layer)loaded.Layers[0];
		Text loadedText = (Text)loadedLayer.Elements[0];
		Console.WriteLine("Loaded " + loadedText.Address + ": \"" + loadedText.Text.Value + "\" at X " + loadedText.X.Value + ", height " + loadedText.TextHeight.Value);
	}
}
