/*
 * Turns entities into thick-stroke outlines. LORDERIALineThickness.GetThickLine expands each
 * entity into outline contours and advances a contour count passed by ref, and
 * PolygonClipper.GetUnion merges the collected contours. The GenerateStroke overloads do this in
 * one call, using either one pen width and style for every entity or each entity's own thickness,
 * join and cap. The remaining methods form a stateful sequence: AddLine and AddPolyLine accumulate
 * contours, GenerateStrokeEx unions them into strokedOutline, then GetFirstPoly and repeated
 * GetNextPoly hand back the polygons one at a time.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using LORDERIA.ObjectLibrary;

namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
    public class StrokeGenerator : IStrokeGenerator
    {
        #region Member variables

        /// <summary>
        /// Contour data from AddLine and AddPolyLine. Nothing here clears it, so each
        /// GenerateStrokeEx unions everything added since construction.
        /// </summary>
        ArrayList sourcePointsEx;
        ArrayList strokedOutline;
        /// <summary>
        /// Running contour count that GetThickLine advances by ref and GenerateStrokeEx passes to
        /// the union.
        /// </summary>
        int contours;
        /// <summary>
        /// Created by GetFirstPoly, which must therefore run before GetNextPoly.
        /// </summary>
        PolyHolder polyHolder;

        #endregion

        #region Functions

        public StrokeGenerator()
        {
            sourcePointsEx = new ArrayList();
            contours = 0;
        }

        //this method is in most basic form.
        //as pen width is current property, only operation on enities are possible
        //writer center line is used for actual drawing.
        public ArrayList GenerateStroke1(ArrayList entityList, double penWidth, EN_LineBendType lineBendType, EN_LineEndType lineEdgeType)
        {
            // Unlike GenerateStroke, this returns an empty list rather than null when nothing is
            // produced, and it does not skip a zero pen width.
            int contourCount = 0;

            ArrayList retVal = new ArrayList();

            int entityCount = entityList.Count;

            ArrayList tempList = new ArrayList();

            //gettting start time
            DateTime sTime = DateTime.Now;

            for (int i = 0; i < entityCount; i++)
            {
                ArrayList entityStrokeList = LORDERIALineThickness.GetThickLine((LORDERIAEntity)entityList[i], penWidth, lineBendType, lineEdgeType, ref contourCount);
                if (entityStrokeList.Count > 0)
                {
                    // Each entity's contours are unioned on their own with the last argument true,
                    // while contourCount is the running total over all entities so far.
                    tempList.AddRange(PolygonClipper.GetUnion(entityStrokeList, contourCount, penWidth, true));
                }
            }

            DateTime eTime;

            eTime = DateTime.Now;


            // This writes the whole elapsed time in milliseconds to the debug output.
            System.Diagnostics.Debug.WriteLine("generate Stroke " + eTime.Subtract(sTime).TotalMilliseconds.ToString());

            if (tempList.Count > 0)
            {
                // The per-entity results are then unioned together once more with the last
                // argument false.
                retVal = PolygonClipper.GetUnion(tempList, contourCount, penWidth, false);
            }
            return retVal;
        }

        /// <summary>
        /// Returns null when penWidth is zero or when no entity produced contours. Otherwise all
        /// contours are unioned in a single call.
        /// </summary>
        public ArrayList GenerateStroke(ArrayList entityList, double penWidth, EN_LineBendType lineBendType, EN_LineEndType lineEdgeType)
        {
            int contourCount = 0;
            
            ArrayList retVal = null;

            int entityCount = entityList.Count;

            ArrayList tempList = new ArrayList();

            if (penWidth != 0)
            {
                for (int i = 0; i < entityCount; i++)
                {
                    ArrayList entityStrokeList = LORDERIALineThickness.GetThickLine((LORDERIAEntity)entityList[i], penWidth, lineBendType, lineEdgeType, ref contourCount);
                    tempList.AddRange(entityStrokeList);
                }
            }

            if (tempList.Count > 0)
            {
                retVal = PolygonClipper.GetUnion(tempList, contourCount, penWidth, false);
            }

            // Callers must handle the null result.
            return retVal;
        }

        /// <summary>
        /// Width, join and cap come from each entity, and zero-thickness entities are skipped.
        /// </summary>
        public ArrayList GenerateStroke(ArrayList entityList)
        {
            int contourCount = 0;

            double penWidth = 0.5;

            ArrayList retVal = null;

            int entityCount = entityList.Count;

            ArrayList tempList = new ArrayList();

            for (int i = 0; i < entityCount; i++)
            {
                LORDERIAEntity entity = (LORDERIAEntity)entityList[i];

                // penWidth ends up as the last entity's thickness, and that value is what the
                // union below receives, even when that entity was skipped.
                penWidth = entity.Thickness;

                EN_LineBendType lineBendType = entity.GetLineJoinType();

                EN_LineEndType lineEdgeType = entity.GetLineCapType();

                if (penWidth != 0)
                {
                    ArrayList entityStrokeList = LORDERIALineThickness.GetThickLine(entity, penWidth, lineBendType, lineEdgeType, ref contourCount);
                    tempList.AddRange(entityStrokeList);

                }
            }

            if (tempList.Count > 0)
            {
                retVal = PolygonClipper.GetUnion(tempList, contourCount, penWidth, false);
            }

            return retVal;
        }

        //the following functions are to be supported for the dll interface
        public void AddLine(float x0, float y0, float x1, float y1)
        {
            LORDERIALine line = new LORDERIALine(x0, y0, x1, y1);

            // Lines added here are always expanded with width 0.5, miter joins and projecting
            // ends. The width given later to GenerateStrokeEx only reaches the union.
            ArrayList lines = LORDERIALineThickness.GetThickLine(line, 0.5, EN_LineBendType.MITER, EN_LineEndType.PROJECTING, ref contours);

            if (lines != null)
            {
                sourcePointsEx.AddRange(lines); //since the thick line sequence is (-1,-1, X,Y, X,Y, .., -1,-1, X,Y, .., -2,-2)
            }

        }

        //this function add one flattened polyLine at a time and generate polygons
        public void AddPolyLine(float[] arr, int length)
        {
            LORDERIAPolyLine polyLine = new LORDERIAPolyLine();

            // arr holds x, y pairs; only complete pairs within the first length values are read.
            for (int i = 0; i + 1 < length && i + 1 < arr.Length; i += 2)
            {
                LORDERIAVertex vertex = new LORDERIAVertex(arr[i], arr[i + 1]);
                polyLine.VerticesAray.Add(vertex);
            }

            // Same fixed width 0.5 and styles as AddLine; contours keeps growing across calls.
            ArrayList polyLines = LORDERIALineThickness.GetThickLine(polyLine, 0.5, EN_LineBendType.MITER, EN_LineEndType.PROJECTING, ref contours);

            if (polyLines != null)
            {
                sourcePointsEx.AddRange(polyLines); //since the thick line sequence is (-1,-1, X,Y, X,Y, .., -1,-1, X,Y, .., -2,-2)
            }

        }
        

        /// <summary>
        /// Must run after the Add calls and before GetFirstPoly, which reads strokedOutline.
        /// </summary>
        public void GenerateStrokeEx(float penWidth)
        {
            strokedOutline = PolygonClipper.GetUnion(sourcePointsEx, contours, penWidth, false);
        }

        

        /// <summary>
        /// Builds a new PolyHolder each time, so calling this again restarts reading from the first
        /// polygon. A length of -1 signals that there is none.
        /// </summary>
        public float[] GetFirstPoly(ref int length)
        {
            polyHolder = new PolyHolder(strokedOutline);
            float[] returnPoints = polyHolder.GetFirst();
            if (returnPoints != null)
            {
                length = returnPoints.Length;
            }
            else
            {
                length = -1;
            }
            return returnPoints;
        }

        /// <summary>
        /// Continues from the holder GetFirstPoly made. A length of -1 marks the end of the
        /// polygons.
        /// </summary>
        public float[] GetNextPoly(ref int length)
        {
            float[] returnPoints = polyHolder.GetNext();
            if (returnPoints != null)
            {
                length = returnPoints.Length;
            }
            else
            {
                length = -1;
            }
            return returnPoints;
        }

        #endregion
    }
}
