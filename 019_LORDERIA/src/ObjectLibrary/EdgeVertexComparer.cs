/*
 * Sorts EdgeVertex objects for an IComparer-based sort, first by Index. Ties are broken by the
 * vertex coordinate along the first argument's edge direction: INCREASING sorts X ascending,
 * DECREASING X descending, PARALLELUP Y ascending, PARALLELDOWN Y descending.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace LORDERIA.ObjectLibrary
{
    public class EdgeVertexComparer : IComparer
    {
        public int Compare(Object x, Object y)
        {
            EdgeVertex v1 = (EdgeVertex)x;
            EdgeVertex v2 = (EdgeVertex)y;

            int res = v1.Index.CompareTo(v2.Index);
            if (res == 0)
            {
                // Only v1's edge direction picks the tiebreak. Any direction outside these four
                // cases leaves a tie at zero.
                switch (v1.Edge.Direction)
                {
                    case EN_EdgeDirection.INCREASING:
                        res = v1.Vertex.Vertex.X.CompareTo(v2.Vertex.Vertex.X);
                        break;
                    case EN_EdgeDirection.DECREASING:
                        res = -v1.Vertex.Vertex.X.CompareTo(v2.Vertex.Vertex.X);
                        break;
                    case EN_EdgeDirection.PARALLELDOWN:
                        res = -v1.Vertex.Vertex.Y.CompareTo(v2.Vertex.Vertex.Y);
                        break;
                    case EN_EdgeDirection.PARALLELUP:
                        res = v1.Vertex.Vertex.Y.CompareTo(v2.Vertex.Vertex.Y);
                        break;
                }
            }
            return res;
        }
    }
}
