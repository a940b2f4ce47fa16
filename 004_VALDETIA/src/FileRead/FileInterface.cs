using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using LORDERIA.ObjectDocument;
using LORDERIA.ObjectLibrary;
using LORDERIA.Reader.AI;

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
        /// A PLT (HPGL) file through PLTImport, an AI file through ReadAI, anything else as a text DXF through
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
            if (path.ToLower().Contains(".ai"))
                return ReadAI(path);
            VALDETIA.DXFTools tools = new VALDETIA.DXFTools();
            VALDETIA.allObjec all;
            tools.ReadTxt(path, out all);
            return tools.dealData(all);
        }

        /// <summary>
        /// An Illustrator file through AIReader, its curves made polylines by PrimitiveConverter;
        /// one list a shown layer, of the shown lines' and polylines' segments, in millimetres as the PLT
        /// and DXF paths give them (the file's coordinates are PostScript points, 1/72 inch).
        /// </summary>
        static List<List<PointF>> ReadAI(string path)
        {
            EntityDocument document = new EntityDocument();
            AIReader reader = new AIReader();
            reader.SetDocumentInterface(document);
            // outlines only: no hatch pattern asked for the filled paths
            reader.AddFileReadSetting(EN_FileExportSettings.PopHatchDialogForFilledObjects, false);
            reader.Read(path);
            new PrimitiveConverter().ConvertToPrmitives(document);
            List<List<PointF>> listGp = new List<List<PointF>>();
            foreach (LORDERIALayer layer in document.GetObjectList(EN_ListType.LAYER))
            {
                if (!layer.Enabled)
                    continue;
                List<PointF> list = new List<PointF>();
                foreach (LORDERIAEntity entity in layer.EntityList)
                {
                    if (!entity.Enable)
                        continue;
                    if (entity is LORDERIALine)
                    {
                        LORDERIALine line = (LORDERIALine)entity;
                        list.Add(Millimetres(line.StartPoint));
                        list.Add(Millimetres(line.EndPoint));
                    }
                    else if (entity is LORDERIAPolyLine)
                    {
                        ArrayList vertices = ((LORDERIAPolyLine)entity).VerticesAray;
                        for (int i = 1; i < vertices.Count; i++)
                        {
                            list.Add(Millimetres(((LORDERIAVertex)vertices[i - 1]).Vertex));
                            list.Add(Millimetres(((LORDERIAVertex)vertices[i]).Vertex));
                        }
                    }
                }
                if (list.Count > 0)
                    listGp.Add(list);
            }
            return listGp;
        }

        static PointF Millimetres(LORDERIAPointEx point)
        {
            return new PointF((float)(point.X * 25.4 / 72), (float)(point.Y * 25.4 / 72));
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
