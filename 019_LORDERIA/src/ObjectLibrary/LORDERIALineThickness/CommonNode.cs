/*
 * A coordinate node for line-thickness polygon work. Nodes chain through next, and overlap and
 * cross link a node to another node or crossing. Each constructor sets a different subset of
 * fields, and fields it leaves out keep their defaults: null links, polygon 0, default enums.
 */
using System.Xml.Serialization;
namespace LORDERIA.ObjectLibrary.LORDERIALineThickness
{
    public class CommonNode
    {
        public double x, y;
        public NodeType nodeType;
        public LineType lineType;
        public CommonNode next;
        public CommonNode overlap;
        public int polygonNumber;
        public bool visited;
        public Cross cross;
        public string index;
        public CommonNode()
        {

        }
        public CommonNode(double x, double y, NodeType nodeType, string index, int polyNo ,LineType lineType)
        {
            this.x = x;
            this.y = y;
            this.nodeType = nodeType;
            this.index = index;
            this.polygonNumber = polyNo;
            this.visited = false;
            this.lineType = lineType;
        }
        /// <summary>
        /// lineType stays at its default enum value in this overload.
        /// </summary>
        public CommonNode(double x, double y, NodeType nodeType, string index, int polyNo)
        {
            this.x = x;
            this.y = y;
            this.nodeType = nodeType;
            this.index = index;
            this.polygonNumber = polyNo;
            this.visited = false;
        }
        /// <summary>
        /// Here both polygonNumber and lineType keep their defaults.
        /// </summary>
        public CommonNode(double x, double y, NodeType nodeType, string index)
        {
            this.x = x;
            this.y = y;
            this.nodeType = nodeType;
            this.visited = false;
        }
        /// <summary>
        /// This overload stores the nodeType argument along with the next link.
        /// </summary>
        public CommonNode(double x, double y, CommonNode next, NodeType nodeType)
        {
            // Fields not given here, such as polygonNumber, index and overlap, stay at their
            // defaults.
            this.x = x;
            this.y = y;
            this.next = next;
            this.nodeType = nodeType;
            this.visited = false;
        }

    }
}
