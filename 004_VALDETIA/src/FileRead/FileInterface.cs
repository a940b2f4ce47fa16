using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace TorvaTo
{
    /// <summary>
    /// Reads a logo file into point lists for FileRead.FileReadClass: each list holds one pen's (PLT)
    /// or one layer's (DXF) segments as point pairs, start and end of each segment.
    /// </summary>
    public static class FileInterface
    {
        /// <summary>
        /// The smoothing tolerance FileReadClass was last given.
        /// </summary>
        public static float smoothError = 0.02f;

        /// <summary>
        /// A PLT (HPGL) file through PLTImport, anything else as a text DXF through
        /// VALDETIA.DXFTools.
        /// </summary>
        public static List<List<PointF>> func1(string path)
        {
            List<List<PointF>> listGp = new List<List<PointF>>();
            if (path.ToLower().Contains(".plt"))
            {
                StreamReader reader = new StreamReader(path);
                new PLTImport().HPGL_IMPORT(ref reader, ref listGp);
                return listGp;
            }
            VALDETIA.DXFTools tools = new VALDETIA.DXFTools();
            VALDETIA.allObjec all;
            tools.ReadTxt(path, out all);
            return tools.dealData(all);
        }

        /// <summary>
        /// Reads the converter's output: one "x,y" point a line, the points of each list in segment
        /// pairs, an empty line between two lists.
        /// </summary>
        public static List<List<PointF>> ReadTmpFile(string path)
        {
            List<List<PointF>> allList = new List<List<PointF>>();
            List<PointF> list = new List<PointF>();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] xy = line.Split(',');
                if (xy.Length == 2)
                {
                    list.Add(new PointF(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture)));
                }
                else if (list.Count > 0)
                {
                    allList.Add(list);
                    list = new List<PointF>();
                }
            }
            if (list.Count > 0)
                allList.Add(list);
            return allList;
        }
    }
}
