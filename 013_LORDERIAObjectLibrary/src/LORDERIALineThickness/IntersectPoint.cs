/*
 * A point with coordinates, a next link used by IPList, two ScanVertex owners parent and
 * parentOther, a visited flag and a slot index set by IPList. GetOverlap creates a twin at the
 * same coordinates, owned by parentOther, and links the two through overlap in both directions.
 */
#region Using Directives

#endregion

namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
    public class IntersectPoint
    {
        public int index;
        public IntersectPoint next;
        public IntersectPoint overlap;
        public ScanVertex parent;
        public ScanVertex parentOther;
        public bool visited;
        public double x;
        public double y;

        public IntersectPoint()
        {
            visited = false;
            x = 0;
            y = 0;
        }

        public IntersectPoint(double x, double y)
        {
            visited = false;
            this.x = x;
            this.y = y;
        }

        public IntersectPoint(double x, double y, ScanVertex parent, IntersectPoint overlap)
        {
            visited = false;
            this.x = x;
            this.y = y;
            this.parent = parent;
            this.overlap = overlap;
        }

        /// <summary>
        /// Each call creates a new twin and repoints overlap to it.
        /// </summary>
        public IntersectPoint GetOverlap()
        {
            IntersectPoint point = new IntersectPoint(x, y, parentOther, this);
            overlap = point;
            return point;
        }
    }
}
