/*
 * Turns line geometry into filled stroke outlines by thickening each piece with
 * LORDERIALineThickness.GetThickLine and merging the pieces with PolygonClipper.GetUnion. One path
 * keeps state: AddLine and AddPolyLine collect outlines and a shared contour count,
 * GenerateStrokeEx merges them into the stored outline, and GetFirstPoly then GetNextPoly read it
 * back one polygon at a time. The GenerateStroke methods instead take an entity list and return
 * the merged result directly.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using LORDERIA.ObjectLibrary;
using System.Windows.Forms;


namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
    public class StrokeGenerator : IStrokeGenerator
    {
        /// <summary>
        /// Passed by reference to every GetThickLine call from AddLine and AddPolyLine, so it
        /// accumulates across calls before being handed to GetUnion.
        /// </summary>
        int contours = 0;
        ArrayList sourcePointsEx = new ArrayList();
        PolyHolder polyHolder;
        /// <summary>
        /// Set only by GenerateStrokeEx, which must run before GetFirstPoly reads it.
        /// </summary>
        ArrayList strokedOutline;

        public void AddLine(float x0, float y0, float x1, float y1)
        {
            LORDERIALine line = new LORDERIALine(x0, y0, x1, y1);
            string strline = Convert.ToSingle(x0) + ", " + Convert.ToSingle(y0) + ", " + Convert.ToSingle(x1) + ", " + Convert.ToSingle(y1);
            // Each line is thickened with a fixed width of 0.5, mitred joins and projecting caps;
            // a null result adds nothing.
            ArrayList ap = LORDERIALineThickness.GetThickLine(line, .5, EN_LineBendType.MITER, EN_LineEndType.PROJECTING, ref contours);
            if (ap != null)
                this.sourcePointsEx.AddRange(ap);
        }

        public void AddPolyLine(float[] arr, int length)
        {
            LORDERIAPolyLine polyline = new LORDERIAPolyLine();
            // The values are read as x, y pairs; only complete pairs within the first length
            // values are used.
            for (int i = 0; i + 1 < length && i + 1 < arr.Length; i += 2)
            {
                // For example, length 5 with a six-value array gives vertices from indices 0,1 and
                // 2,3; the fifth value is skipped.
                LORDERIAVertex vertex = new LORDERIAVertex(arr[i], arr[i + 1]);
                polyline.VerticesAray.Add(vertex);
            }
            ArrayList ap = LORDERIALineThickness.GetThickLine(polyline, .5, EN_LineBendType.MITER, EN_LineEndType.PROJECTING, ref contours);
            if (ap != null)
                this.sourcePointsEx.AddRange(ap);
        }

        public ArrayList GenerateStroke(ArrayList entityList)
        {
            int contour = 0;
            double thickness = 0.5;
            EN_LineBendType lineBendType = EN_LineBendType.MITER;
            EN_LineEndType lineEndType = EN_LineEndType.PROJECTING;
            ArrayList veritices = null;
            int entityCount = entityList.Count;
            ArrayList thickLine = new ArrayList();
            for (int i = 0; i < entityCount; i++)
            {
                LORDERIAEntity entity = (LORDERIAEntity)entityList[i];
                // Width, join and cap come from each entity, and entities with zero thickness are
                // skipped.
                thickness = entity.Thickness;
                lineBendType = entity.GetLineJoinType();
                lineEndType = entity.GetLineCapType();

                if (thickness != 0.0)
                {
                    ArrayList tl = LORDERIALineThickness.GetThickLine(entity, thickness, lineBendType, lineEndType, ref contour);
                    thickLine.AddRange(tl);
                }
            }
            if (thickLine.Count > 0)
                veritices = PolygonClipper.GetUnion(thickLine, contour, thickness, false);
            return veritices;
        }

        public ArrayList GenerateStroke(ArrayList entityList, double penWidth, EN_LineBendType lineBendType, EN_LineEndType lineEdgeType)
        {
            int contour = 0;
            ArrayList veritices = null;
            int entityCount = entityList.Count;
            ArrayList thickLine = new ArrayList();
            // A zero pen width skips every entity, so the method returns null.
            if (penWidth != 0.0)
            {
                for (int i = 0; i < entityCount; i++)
                {
                    ArrayList tl = LORDERIALineThickness.GetThickLine((LORDERIAEntity)entityList[i], penWidth, lineBendType, lineEdgeType, ref contour);
                    thickLine.AddRange(tl);
                }
            }
            if (thickLine.Count > 0)
                veritices = PolygonClipper.GetUnion(thickLine, contour, penWidth, false);
            return veritices;
        }

        public ArrayList GenerateStroke1(ArrayList entityList, double penWidth, EN_LineBendType lineBendType, EN_LineEndType lineEdgeType)
        {
            int contour = 0;
            ArrayList veritices = new ArrayList();
            int entityCount = entityList.Count;
            ArrayList tg1 = new ArrayList();

            DateTime startTime = System.DateTime.Now;
            DateTime endTime = new DateTime();
            TimeSpan ts = new TimeSpan();

            for (int i = 0; i < entityCount; i++)
            {
                ArrayList tl = LORDERIALineThickness.GetThickLine((LORDERIAEntity)entityList[i], penWidth, lineBendType, lineEdgeType, ref contour);
                if (tl.Count > 0)
                {
                    // Each entity's outlines are merged on their own (last argument true) before
                    // one final merge of all results with false.
                    tg1.AddRange(PolygonClipper.GetUnion(tl, contour, penWidth, true));
                }
            }

            ts = System.DateTime.Now.Subtract(startTime);
            // This writes the whole elapsed time in milliseconds to the debug output.
            System.Diagnostics.Debug.WriteLine("generate Stroke " + ts.TotalMilliseconds.ToString());

            // Unlike the other overloads, an empty ArrayList is returned when nothing was
            // thickened.
            if (tg1.Count > 0)
                veritices = PolygonClipper.GetUnion(tg1, contour, penWidth, false);
            return veritices;

        }

        public void GenerateStrokeEx(float penWidth)
        {
            this.strokedOutline = PolygonClipper.GetUnion(this.sourcePointsEx, this.contours, penWidth, false);
        }

        public float[] GetFirstPoly(ref int length)
        {
            // A new PolyHolder is built on every call, so calling this again restarts from the
            // first polygon; GetNextPoly needs it to exist.
            polyHolder = new PolyHolder(strokedOutline);
            float[] firstPoly = polyHolder.GetFirst();
            if (firstPoly != null)
            {
                // length is the number of floats in the array, and -1 means there is no polygon.
                length = firstPoly.Length;
                return firstPoly;
            }
            else
            {
                length = -1;
                return firstPoly; // firstPoly is null
            }
        }
        public float[] GetNextPoly(ref int length)
        {
            float[] nextPoly = polyHolder.GetNext();
            if (nextPoly != null)
            {
                length = nextPoly.Length;
                return nextPoly;
            }
            else
            {
                // -1 marks the end, so callers loop until length is -1.
                length = -1;
                return nextPoly;
            }
        }
    }
}
