/*
 * A directed edge linked to its twin (pair), its neighbours in a loop, its face and the vertex
 * vert. Angle is the direction from the twin's vertex to vert, so both vert and pair must be set.
 * CompareTo orders edges by that angle from largest to smallest.
 */
using System;

#region Using Directives

#endregion

namespace LORDERIA.ObjectLibrary.DataStructures
{
    public class HalfEdge : IComparable
    {
        #region IComparable Members

        public int CompareTo(object obj)
        {
            HalfEdge edg = (HalfEdge) obj;
            return edg.Angle.CompareTo(Angle);
        }

        #endregion

        public HEFace face;
        public HalfEdge next;
        public HalfEdge pair;
        public HalfEdge previous;
        public HEVertex vert;

        public double Angle
        {
            get { return Math.Atan2((vert.y - pair.vert.y), (vert.x - pair.vert.x)); }
        }

        public string prop
        {
            get
            {
                return "(" + pair.vert.prop + ")  (" + vert.prop + ")";
            }
        }
    }
}
