/*
 * Node is a vertex in a doubly linked chain: Next and Previous link the chain, Neighbour pairs an
 * intersection node with its twin, and Entry, Visited and Alpha record traversal state. Each node
 * owns an outgoing Edge, which the main constructor builds from a center point and direction,
 * while PreviousEdge starts as null and must be assigned before any backward lookup. GetCenter and
 * GetDirection choose which edge to read from Intersect, the neighbour's Entry flag and a gate
 * flag the caller passes in.
 */
namespace Ixtador.Framework.Algorithms
{
    public sealed class Node
    {
        private NodePoint point;
        private Node next;
        private Node previous;
        private Node neighbour;
        private Edge nextEdge;
        private Edge previousEdge;
        private Polygon nextPolygon;
        private double alpha;
        private int nodeId;
        private bool intersect;
        private bool entry;
        private bool visited;

        /// <summary>
        /// Shared by every instance, and the main constructor draws each new id from it, so ids
        /// stay distinct only while nothing resets it through the Count setter.
        /// </summary>
        private static int count;

        /// <summary>
        /// Copies each field by reference, so the copy shares the source's Edge objects, points and
        /// links. It keeps the source's NodeID and does not advance Count, and a change to
        /// EdgeCenter on either node is seen by both.
        /// </summary>
        public Node(Node newNode)
        {
            this.point = newNode.point;
            this.next = newNode.next;
            this.previous = newNode.previous;
            this.nextPolygon = newNode.nextPolygon;
            this.intersect = newNode.intersect;
            this.neighbour = newNode.neighbour;
            this.alpha = newNode.alpha;
            this.entry = newNode.entry;
            this.visited = newNode.visited;
            this.nodeId = newNode.nodeId;
            this.nextEdge = newNode.nextEdge;
            this.previousEdge = newNode.previousEdge;
        }

        /// <summary>
        /// Builds a node from its point and links. centerPoint and direction become a new NextEdge,
        /// and PreviousEdge starts as null.
        /// </summary>
        public Node(NodePoint nodePoint, NodePoint centerPoint, int direction, Node nextNode, Node previousNode, Polygon nextPoly, bool intersect, Node neighbor, double alpha, bool entry, bool visited, int nodeID)
        {
            this.point = nodePoint;
            this.next = nextNode;
            this.nextPolygon = nextPoly;
            this.intersect = intersect;
            this.neighbour = neighbor;
            this.previous = previousNode;
            this.alpha = alpha;
            this.entry = entry;
            this.visited = visited;
            // The nodeID argument is replaced by the current Count, which is then incremented:
            // with Count at 5, this node gets id 5 and Count becomes 6.
            int id = Count;
            Count = id + 1;
            nodeID = id;
            this.nodeId = nodeID;
            this.nextEdge = new Edge(centerPoint, direction);
            this.PreviousEdge = null;
        }

        public static int Count
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
            }
        }

        public NodePoint CurrentPoint
        {
            get
            {
                return this.point;
            }
            set
            {
                this.point = value;
            }
        }

        public Node Next
        {
            get
            {
                return this.next;
            }
            set
            {
                this.next = value;
            }
        }

        public Node Previous
        {
            get
            {
                return this.previous;
            }
            set
            {
                this.previous = value;
            }
        }

        public int NodeID
        {
            get
            {
                return this.nodeId;
            }
        }

        public Edge NextEdge
        {
            get
            {
                return this.nextEdge;
            }
            set
            {
                this.nextEdge = value;
            }
        }

        public Edge PreviousEdge
        {
            get
            {
                return this.previousEdge;
            }
            set
            {
                this.previousEdge = value;
            }
        }

        public Polygon NextPolygon
        {
            get
            {
                return this.nextPolygon;
            }
            set
            {
                this.nextPolygon = value;
            }
        }

        public Node Neighbour
        {
            get
            {
                return this.neighbour;
            }
            set
            {
                this.neighbour = value;
            }
        }

        public double Alpha
        {
            get
            {
                return this.alpha;
            }
        }

        public bool Intersect
        {
            get
            {
                return this.intersect;
            }
        }

        /// <summary>
        /// Setting true also marks the neighbour, whose own setter then tries to mark this node
        /// back. The Visited check on the neighbour ends that exchange after one round: A.Visited =
        /// true marks B, and B finds A already visited and stops. Setting false leaves the
        /// neighbour unchanged.
        /// </summary>
        public bool Visited
        {
            get
            {
                return this.visited;
            }
            set
            {
                this.visited = value;
                if (this.neighbour != null)
                {
                    if (value && !this.neighbour.Visited)
                    {
                        this.neighbour.Visited = true;
                    }
                }
            }
        }

        public bool Entry
        {
            get
            {
                return this.entry;
            }
            set
            {
                this.entry = value;
            }
        }

        /// <summary>
        /// Reads and writes the center on the NextEdge object itself, so any node sharing that Edge
        /// sees the change, just as with SetCenter.
        /// </summary>
        public NodePoint EdgeCenter
        {
            get
            {
                return this.nextEdge.Center;
            }
            set
            {
                this.nextEdge.Center = value;
            }
        }

        public void SetCenter(NodePoint center)
        {
            this.nextEdge.Center = center;
        }

        /// <summary>
        /// For an intersection node the center comes from the neighbour: its next edge when the
        /// neighbour is an entry, otherwise its previous edge. Neighbour must be set in that case,
        /// since it is used without a null check. For any other node, optionalGate picks this
        /// node's next edge (true) or previous edge (false), and the false case needs PreviousEdge
        /// to be assigned.
        /// </summary>
        public NodePoint GetCenter(bool optionalGate)
        {
            if (this.Intersect)
            {
                if (this.neighbour.Entry)
                {
                    return this.neighbour.nextEdge.Center;
                }
                return this.neighbour.previousEdge.Center;
            }
            if (optionalGate)
            {
                return this.nextEdge.Center;
            }
            return this.PreviousEdge.Center;
        }

        /// <summary>
        /// Picks the edge the same way as GetCenter, but any direction read from a previous edge is
        /// negated for backward travel: a previous edge with Direction 1 gives -1.
        /// </summary>
        public int GetDirection(bool optionalGate)
        {
            if (this.Intersect)
            {
                if (this.neighbour.Entry)
                {
                    return this.neighbour.nextEdge.Direction;
                }
                return -1 * this.neighbour.previousEdge.Direction;
            }
            if (optionalGate)
            {
                return this.nextEdge.Direction;
            }
            return -1 * this.PreviousEdge.Direction;
        }
    }
}
