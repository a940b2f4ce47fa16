/*
 * Sorts edge vertices and holds their data. The comparer orders EdgeVertex items by Index, and
 * when two indexes are equal it orders them by the vertex coordinate that runs along the first
 * item's edge direction. EdgeVertex keeps an index, a polyline edge and a vertex, and it
 * round-trips them through serialization under the keys "vert", "index" and "edge".
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace LORDERIA.ObjectLibrary
{
    public class EdgeVertexComparer : IComparer
    {
        /// <summary>
        /// Both arguments are cast to EdgeVertex, so any other type throws InvalidCastException. A
        /// tie on Index is broken using only x's edge direction. For example, with both Index 3, an
        /// INCREASING edge, x at X=1 and y at X=2, the result is -1, and DECREASING gives 1.
        /// </summary>
        public int Compare(object x, object y)
        {
            int retVal = -1;
            EdgeVertex edgeVertx = (EdgeVertex)x;
            EdgeVertex edgeVerty = (EdgeVertex)y;
            retVal = edgeVertx.Index.CompareTo(edgeVerty.Index);

            if (retVal == 0)
            {
                switch (edgeVertx.Edge.Direction)
                {
                    case EN_EdgeDirection.INCREASING:
                        {
                            return edgeVertx.Vertex.Vertex.X.CompareTo(edgeVerty.Vertex.Vertex.X);
                        }
                    case EN_EdgeDirection.DECREASING:
                        {
                            return -edgeVertx.Vertex.Vertex.X.CompareTo(edgeVerty.Vertex.Vertex.X);
                        }
                    case EN_EdgeDirection.PARALLELDOWN:
                        {
                            return -edgeVertx.Vertex.Vertex.Y.CompareTo(edgeVerty.Vertex.Vertex.Y);
                        }
                    case EN_EdgeDirection.PARALLELUP:
                        {
                            return edgeVertx.Vertex.Vertex.Y.CompareTo(edgeVerty.Vertex.Vertex.Y);
                        }
                }
            }
            // This is reached when the indexes differ, or when they tie and the direction matches
            // none of the four cases, in which case it is 0.
            return retVal;
        }
    }

    [Serializable]
    public class EdgeVertex : System.Runtime.Serialization.ISerializable
    {
        private int ind;
        private PolyLineEdge polyEdge;
        private LORDERIAVertex vert;

        public EdgeVertex()
        {
            vert = new LORDERIAVertex();
        }
        /// <summary>
        /// Older file versions skip every read, so vert and polyEdge stay null and ind stays 0,
        /// unlike the default constructor, which creates a vertex.
        /// </summary>
        protected EdgeVertex(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context)
        {
            if (LORDERIAVersion.CurrentFileVersion >= LORDERIAVersion.FirstModifiedVersion)
            {
                this.vert = (LORDERIAVertex)info.GetValue("vert", typeof(LORDERIAVertex));
                this.ind = info.GetInt32("index");
                this.polyEdge = (PolyLineEdge)info.GetValue("edge", typeof(PolyLineEdge));

            }
        }

        /// <summary>
        /// These keys must match the ones the serialization constructor reads.
        /// </summary>
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("vert", this.vert);
            info.AddValue("index", this.ind);
            info.AddValue("edge", (PolyLineEdge)this.polyEdge);
        }

        public PolyLineEdge Edge
        {
            get { return polyEdge; }
            set { polyEdge = value; }
        }

        public int Index
        {
            get { return ind; }
            set { ind = value; }
        }

        public LORDERIAVertex Vertex
        {
            get { return vert; }
            set { vert = value; }
        }
    }
}
