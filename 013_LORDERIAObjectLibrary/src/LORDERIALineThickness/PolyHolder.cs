/*
 * Walks an ArrayList of LORDERIAPolyLine entities and hands each one out as a flat float array of
 * interleaved coordinates x0, y0, x1, y1, and so on. GetFirst converts the first polyline and sets
 * the cursor to 1. GetNext converts the polyline at the cursor and advances it, returning null
 * once the list is used up.
 */
using System;
using System.Collections;

namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
    public class PolyHolder
    {
        private int currentIndex;
        private ArrayList polyList;

        /// <summary>
        /// Keeps a reference to the caller's list, not a copy. The cursor starts at 0, so calling
        /// GetNext first also yields the first polyline.
        /// </summary>
        public PolyHolder(ArrayList polyList)
        {
            this.polyList = polyList;
            this.currentIndex = 0;
        }

        public float[] GetFirst()
        {
            // With an empty list this returns null and leaves the cursor unchanged.
            float[] singlePoly = null;
            if (polyList.Count > 0)
            {
                LORDERIAPolyLine vPoly = (LORDERIAPolyLine)polyList[0];

                int vLength = vPoly.VerticesAray.Count * 2;
                singlePoly = new float[vLength];
                for (int j = 0; j < vPoly.VerticesAray.Count; j++)
                {
                    // Coordinates are narrowed from double to float. Example: a polyline with 3
                    // vertices gives 6 floats.
                    singlePoly[2 * j] = (float)((LORDERIAVertex)vPoly.VerticesAray[j]).Vertex.X;
                    singlePoly[2 * j + 1] = (float)((LORDERIAVertex)vPoly.VerticesAray[j]).Vertex.Y;
                }

                this.currentIndex = 1;
            }

            return singlePoly;
        }

        public float[] GetNext()
        {
            float[] singlePoly = null;
            // Every element must be a LORDERIAPolyLine, or the cast throws InvalidCastException.
            if (currentIndex < polyList.Count)
            {
                LORDERIAPolyLine vPoly = (LORDERIAPolyLine)polyList[currentIndex++];

                int vLength = vPoly.VerticesAray.Count * 2;
                singlePoly = new float[vLength];
                for (int j = 0; j < vPoly.VerticesAray.Count; j++)
                {
                    singlePoly[2 * j] = (float)((LORDERIAVertex)vPoly.VerticesAray[j]).Vertex.X;
                    singlePoly[2 * j + 1] = (float)((LORDERIAVertex)vPoly.VerticesAray[j]).Vertex.Y;
                }
            }

            return singlePoly;
        }
    }
}
