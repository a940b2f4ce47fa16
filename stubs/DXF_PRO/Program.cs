// Stand-in for DXF_PRO.exe, the outside DXF converter that FileRead.FileReadClass runs from the
// program's DxfConver folder when "DXF read type 2" is chosen. It takes the DXF path, reads it with
// VALDETIA's own DXF import and writes tmp.txt beside itself in the form FileInterface.ReadTmpFile
// reads: one "x,y" point a line, segment pairs, an empty line between two lists.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;

static class Program
{
    static void Main(string[] args)
    {
        List<List<PointF>> lists = TorvaTo.FileInterface.func1(args[0]);
        using (StreamWriter tmp = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tmp.txt")))
        {
            foreach (List<PointF> list in lists)
            {
                foreach (PointF point in list)
                    tmp.WriteLine(point.X.ToString(CultureInfo.InvariantCulture) + "," + point.Y.ToString(CultureInfo.InvariantCulture));
                tmp.WriteLine();
            }
        }
    }
}
