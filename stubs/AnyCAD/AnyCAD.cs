// Stand-in for AnyCAD.Platform (a commercial CAD kernel, not served). Only what StpConverStl calls is kept:
// BrepTools.LoadFile reads a STEP/IGES file into a TopoShape, BrepTools.SaveFile writes a TopoShapeGroup
// as an STL mesh. The meshing is handed on to Debian's gmsh, which reads STEP/IGES through Open CASCADE.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace AnyCAD.Platform
{
    public class TopoShape
    {
        internal string FileName;
    }

    public class TopoShapeGroup
    {
        internal List<TopoShape> Shapes = new List<TopoShape>();

        public void Add(TopoShape shape)
        {
            Shapes.Add(shape);
        }
    }

    public class BrepTools
    {
        public TopoShape LoadFile(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException(fileName);
            return new TopoShape { FileName = Path.GetFullPath(fileName) };
        }

        public bool SaveFile(TopoShapeGroup group, string fileName)
        {
            string args = "";
            foreach (TopoShape shape in group.Shapes)
                args += "\"" + shape.FileName + "\" ";
            args += "-2 -format stl -o \"" + Path.GetFullPath(fileName) + "\"";

            Process gmsh = Process.Start(new ProcessStartInfo("gmsh", args) { UseShellExecute = false });
            gmsh.WaitForExit();
            return gmsh.ExitCode == 0 && File.Exists(fileName);
        }
    }

    public static class GlobalInstance
    {
        public static BrepTools BrepTools { get; } = new BrepTools();
    }
}
