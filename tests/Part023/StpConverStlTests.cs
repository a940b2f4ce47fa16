/*
 * Builds a unit box as a STEP file with gmsh, then runs the StpConverStl program on it as a
 * separate process. It checks that the program writes a text STL file named modelShape.stl in the
 * program's directory. Both gmsh and the converter must be startable from the test.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests.Part023
{
    public class StpConverStlTests
    {
        // Conversion(string) ends its process, so the program runs as a child, as the 3D tab starts it.
        [Fact]
        public void StepFileGivenIsConvertedToStlBesideTheProgram()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string geo = Path.Combine(dir, "box.geo"), stp = Path.Combine(dir, "box.stp"), stl = dir + "modelShape.stl";
            File.WriteAllText(geo, "SetFactory(\"OpenCASCADE\");\nBox(1) = {0,0,0,1,1,1};\n");
            // The test waits for gmsh to exit so the STEP file exists before the converter starts.
            Process.Start("gmsh", "\"" + geo + "\" -0 -format step -o \"" + stp + "\"").WaitForExit();
            // Deleting any earlier output means the assert can only read a file written in this
            // run.
            File.Delete(stl);

            Process converter = Process.Start(dir + "StpConverStl.exe", "\"" + stp + "\"");
            // The converter gets two minutes, and a false return on timeout fails the test.
            Assert.True(converter.WaitForExit(120000));

            // The text form of STL writes a "facet normal" line for each triangle.
            Assert.Contains("facet normal", File.ReadAllText(stl));
        }
    }
}
