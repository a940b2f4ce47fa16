/*
 * Defines two plain data types. CommonNode is a mutable node in a singly linked list of 2D points;
 * it carries traversal state and links to a Cross and to an overlapping node. PolygonRecord holds
 * two per-polygon traversal flags. Neither type has any behavior beyond its constructors.
 */
using LORDERIA.ObjectLibrary.DataStructures;

namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
	public class CommonNode
	{
        public double x;
        public double y;
        /// <summary>
        /// Only the four-argument constructor sets next; with the others it stays null until
        /// assigned.
        /// </summary>
        public CommonNode next;
        public NodeType nodeType;
        /// <summary>
        /// Every constructor leaves this false.
        /// </summary>
        public bool visited;
        public int polygonNumber;
        public string index;
        public Cross cross;
        public CommonNode overlap;
        public LineType lineType;


        public CommonNode()
		{
		}
		/// <summary>
		/// This overload leaves index and polygonNumber unset.
		/// </summary>
		public CommonNode(double x,double y, CommonNode next, NodeType nodeType)
		{
			this.x=x;
			this.y=y;
			this.next=next;
			this.nodeType = nodeType;
			this.visited = false;
		}
		public CommonNode(double x,double y, NodeType nodeType, string index)
		{
			this.x=x;
			this.y=y;
			this.nodeType = nodeType;
			this.visited = false;
		}
		public CommonNode(double x,double y, NodeType nodeType, string index, int polyNo)
		{
			this.x=x;
			this.y=y;
			this.nodeType = nodeType;
            this.index = index;
            this.polygonNumber = polyNo;
			this.visited = false;
		}
        /// <summary>
        /// Sets the same fields as the previous overload, plus lineType.
        /// </summary>
        public CommonNode(double x, double y, NodeType nodeType, string index, int polyNo, LineType lineType)
        {
            this.x = x;
            this.y = y;
            this.nodeType = nodeType;
            this.index = index;
            this.polygonNumber = polyNo;
            this.visited = false;
            this.lineType = lineType;
        }
	}

    public class PolygonRecord
    {
        public bool entered;
        public bool ipTraversed;

        public PolygonRecord()
        {
            this.entered = false;
            this.ipTraversed = false;
        }

        /// <summary>
        /// The enterd argument sets the entered field.
        /// </summary>
        public PolygonRecord(bool enterd, bool ipTraversed)
        {
            this.entered = enterd;
            this.ipTraversed = ipTraversed;
        }

    }
}
