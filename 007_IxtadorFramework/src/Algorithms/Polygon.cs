/*
 * Clips two polygons held as circular doubly linked node rings, producing a chain of result
 * polygons for union, intersection or either difference. Clip first nudges vertices away from
 * near-endpoint contacts, then inserts a linked pair of intersection nodes, one in each ring, at
 * every proper edge crossing. Next it gives the intersections alternating entry and exit flags,
 * starting from a ray-cast inside test. PolyProcess then walks from intersection to intersection,
 * switching rings through the Neighbour links, and collects the visited vertices into new
 * polygons. Finally it removes the intersection nodes from both input rings. Both inputs are
 * changed by the call, and any vertex nudges remain afterwards.
 */
using System;

namespace Ixtador.Framework.Algorithms
{
    /// <summary>
    /// Implement the basic Weiler-Atherton polygon clipping algorithm.
    /// Source data and result data are polygons. 
    /// </summary>
    public sealed class Polygon
    {
        /// <summary>
        /// Head of the circular ring. Every walk starts here and stops when a node's NodeID matches
        /// this node's NodeID again.
        /// </summary>
        private Node firstNode;
        /// <summary>
        /// Counts the nodes in the ring, intersections included, and feeds the low bits of new node
        /// ids.
        /// </summary>
        private int nodeCount;
        /// <summary>
        /// Shared across all instances and raised by every constructor, including the temporary
        /// polygons built during clipping.
        /// </summary>
        private static int polygonCount;
        /// <summary>
        /// Compared against squared parameters, so a parameter counts as touching an endpoint when
        /// it is within 1e-7 of 0 or 1.
        /// </summary>
        double epslon = Math.Pow(10, -14);

        /// <summary>
        /// A non-null first node counts as one node; a null one leaves the ring empty until
        /// AppendNode sets the head.
        /// </summary>
        public Polygon(Node firstNode)
        {
            this.firstNode = firstNode;
            if (firstNode != null)
            {
                nodeCount = 1;
            }
            PolygonCount++;
        }
        /// <summary>
        /// Get FirstNode
        /// </summary>
        public Node FirstNode
        {
            get { return firstNode; }
        }

        public static int PolygonCount
        {
            get { return polygonCount; }
            set { polygonCount = value; }
        }

        /// <summary>
        /// Packs the global polygon count into the upper bits and this ring's node count into the
        /// lower 16. With PolygonCount 3 and nodeCount 5, the id is 3 &lt;&lt; 16 | 5 = 196613.
        /// </summary>
        private int GetPolygonId()
        {
            int id = PolygonCount;
            id <<= 16;
            id |= nodeCount;
            return id;
        }

        /// <summary>
        /// add Node
        /// </summary>
        /// <param name="a"></param>
        private void AppendNode(Node a)
        {
            // The first node of an empty ring links to itself in both directions.
            if (nodeCount == 0)
            {
                this.firstNode = a;
                this.firstNode.Next = a;
                this.firstNode.Previous = a;
                this.firstNode.PreviousEdge = this.firstNode.NextEdge;
            }
            else
            {
                // New nodes go just before the head, which makes them the tail of the ring. The
                // edge references are then updated so each node's PreviousEdge is its
                // predecessor's NextEdge.
                a.Next = this.firstNode;
                a.Previous = this.firstNode.Previous;
                this.firstNode.Previous.Next = a;
                this.firstNode.Previous = a;
                this.firstNode.PreviousEdge = a.NextEdge;
                a.PreviousEdge = a.Previous.NextEdge;
            }
            this.nodeCount++;
        }

        /// <summary>
        /// traverse nodes and remove the intersection nodes
        /// </summary>
        private void Traverse()
        {
            // Runs after clipping and unlinks every intersection node found from the head's
            // successor onward, which leaves only the original vertices.
            Node nTmp = this.firstNode;
            do
            {
                nTmp = nTmp.Next;
                while (nTmp.Intersect == true)
                    nTmp = DeleteNode(nTmp);
            } while (nTmp.NodeID != this.firstNode.NodeID);
        }

        /// <summary>
        /// copy this polygon
        /// </summary>
        /// <returns></returns>
        private Polygon CopyPoly()
        {
            // Rebuilds the ring as new non-intersection nodes, in forward order with forward
            // centers and directions, under a new polygon.
            Polygon newPoly = new Polygon(null);
            Node nodeCurrent = FirstNode;
            NodePoint nodePointCurrent = nodeCurrent.CurrentPoint;
            NodePoint nodePointCenter = nodeCurrent.GetCenter(true);
            int directionCurrent = nodeCurrent.GetDirection(true);
            do
            {
                newPoly.AddNode(nodePointCurrent, nodePointCenter, directionCurrent);
                nodeCurrent = nodeCurrent.Next;
                nodePointCurrent = nodeCurrent.CurrentPoint;
                nodePointCenter = nodeCurrent.GetCenter(true);
                directionCurrent = nodeCurrent.GetDirection(true);
            } while (nodeCurrent.NodeID != this.firstNode.NodeID);
            return newPoly;
        }

        /// <summary>
        /// find right node for a intersection node
        /// </summary>
        /// <param name="nStart"></param>
        /// <returns></returns>
        private static Node GetNearestNode(Node nStart)
        {
            // Skips inserted intersection nodes to reach the next original vertex, so edges are
            // always taken between original vertices even after insertions.
            Node callbackNode = nStart;
            while (callbackNode != null && callbackNode.Intersect == true)
                callbackNode = callbackNode.Next;
            return callbackNode;
        }

        /// <summary>
        /// for the intersection node, add it to proper position in the polygon list.
        /// </summary>
        /// <param name="newNode"></param>
        /// <param name="nStart"></param>
        /// <param name="nEnd"></param>
        private void InsertNode(Node newNode, Node nStart, Node nEnd)
        {
            // Places an intersection node between nStart and nEnd in order of Alpha. The walk
            // stops at the first node whose Alpha is not smaller, or at nEnd. For example, with
            // crossings at 0.2 and 0.7 already in place, a new 0.5 goes before the 0.7 node.
            Node nodeCurrent = nStart;
            while (nodeCurrent.NodeID != nEnd.NodeID && nodeCurrent.Alpha < newNode.Alpha)
                nodeCurrent = nodeCurrent.Next; 
            newNode.Next = nodeCurrent;
            newNode.Previous = nodeCurrent.Previous;
            nodeCurrent.Previous.Next = newNode;
            nodeCurrent.Previous = newNode;
            newNode.PreviousEdge = newNode.Previous.NextEdge;
            nodeCurrent.PreviousEdge = newNode.NextEdge;
            this.nodeCount++;
        }

        /// <summary>
        /// delete a point from polygon
        /// </summary>
        /// <param name="toDelNode"></param>
        /// <returns></returns>
        private Node DeleteNode(Node toDelNode)
        {
            // Unlinks the node, repairs the successor's PreviousEdge, and returns the successor so
            // the caller can keep walking.
            Node nodeTmp = toDelNode.Next;
            toDelNode.Previous.Next = toDelNode.Next;
            nodeTmp.Previous = toDelNode.Previous;
            nodeTmp.PreviousEdge = toDelNode.Previous.NextEdge;
            toDelNode = null;
            this.nodeCount--;
            return nodeTmp;
        }

        /// <summary>
        /// find the next not used intersection for clipping
        /// </summary>
        /// <returns></returns>
        private Node FindNextIntersection()
        {
            // Returns the first unvisited intersection after the head. If it gets back to the head
            // first, it returns the head.
            Node nodeCurrent = this.firstNode;
	        do
            {			
                nodeCurrent = nodeCurrent.Next;
		        if (nodeCurrent.NodeID == this.firstNode.NodeID) break;
	        }
            while (!nodeCurrent.Intersect ||
                    (nodeCurrent.Intersect && nodeCurrent.Visited == true));

	        return nodeCurrent;
        }

        /// <summary>
        /// check if not clip
        /// </summary>
        /// <returns></returns>
        private bool DidNotPassThrough()
        {
            // Returns true while any unvisited intersection remains in this ring; PolyProcess
            // loops on it.
            bool notPassThrough = false;
            Node nodeCurrent = this.firstNode;
            do
            {
                if (nodeCurrent.Intersect && !nodeCurrent.Visited)
                {
                    notPassThrough = true;
                }
                nodeCurrent = nodeCurrent.Next;
            }while (nodeCurrent.NodeID != this.firstNode.NodeID);
            return notPassThrough;
        }

        /// <summary>
        /// moves the end points of the segments slightly when the intersection lies too close to them,
        /// to correct the deviation of the intersection point
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="c"></param>
        /// <param name="d"></param>
        /// <param name="alpha"></param>
        /// <param name="alpha2"></param>
        private void Malcon(Node a, Node b, Node c, Node d, double alpha, double alpha2)
        {
            // Moves the end of a segment that an intersection parameter sits too close to, pulling
            // it a small fixed fraction of the segment length toward the other end. The a–b
            // segment is checked with alpha and the c–d segment with alpha2; both can change in
            // one call.
            double tAlpha = alpha;
            double tAlpha2 = alpha2;
            if (tAlpha * tAlpha < epslon)
            {
                a.CurrentPoint.X = a.CurrentPoint.X + 0.000010013580322265625*(b.CurrentPoint.X - a.CurrentPoint.X);
                a.CurrentPoint.Y = a.CurrentPoint.Y + 0.000010013580322265625*(b.CurrentPoint.Y - a.CurrentPoint.Y);
            }
            else if ((1 - tAlpha) * (1 - tAlpha) < epslon)
            {
                b.CurrentPoint.X = a.CurrentPoint.X + (1 - 0.000010013580322265625)*(b.CurrentPoint.X - a.CurrentPoint.X);
                b.CurrentPoint.Y = a.CurrentPoint.Y + (1 - 0.000010013580322265625)*(b.CurrentPoint.Y - a.CurrentPoint.Y);
            }
            if (tAlpha2 * tAlpha2 < epslon)
            {
                c.CurrentPoint.X = c.CurrentPoint.X + 0.000010013580322265625 * (d.CurrentPoint.X - c.CurrentPoint.X);
                c.CurrentPoint.Y = c.CurrentPoint.Y + 0.000010013580322265625 * (d.CurrentPoint.Y - c.CurrentPoint.Y);
            }
            else if ((1 - tAlpha2) * (1 - tAlpha2) < epslon)
            {
                d.CurrentPoint.X = c.CurrentPoint.X + (1 - 0.000010013580322265625) * (d.CurrentPoint.X - c.CurrentPoint.X);
                d.CurrentPoint.Y = c.CurrentPoint.Y + (1 - 0.000010013580322265625) * (d.CurrentPoint.Y - c.CurrentPoint.Y);
            }
        }

        /// <summary>
        /// check if two segment is crossing 
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="c"></param>
        /// <param name="d"></param>
        /// <param name="callSamePt"></param>
        /// <returns></returns>
        private static bool SegmentIsSolid(Node a, Node b, Node c, Node d, ref bool callSamePt)
        {
            
            // Tests the a–b segment against the c–d segment with the parametric form, where alpha
            // runs along a–b and alpha2 along c–d. Parallel or collinear segments never count as
            // crossing. An exact touch at 0 or 1 is not a crossing, but it sets callSamePt when
            // the other parameter is strictly inside, which tells InPoint to retry from another
            // point.
            bool isSolid = false;

            NodePoint segment1StartPoint = a.CurrentPoint;
            NodePoint segment1EndPoint = b.CurrentPoint;
            NodePoint segment2StartPoint = c.CurrentPoint;
            NodePoint segment2EndPoint = d.CurrentPoint;

            double denominator = (segment2EndPoint.Y - segment2StartPoint.Y) * (segment1EndPoint.X - segment1StartPoint.X) - 
                (segment2EndPoint.X - segment2StartPoint.X) * (segment1EndPoint.Y - segment1StartPoint.Y);
            if (denominator != 0)
            {
                double alpha = ((segment2EndPoint.X - segment2StartPoint.X) * (segment1StartPoint.Y - segment2StartPoint.Y) -
                    (segment2EndPoint.Y - segment2StartPoint.Y) * (segment1StartPoint.X - segment2StartPoint.X)) / denominator;
                double alpha2 = ((segment1EndPoint.X - segment1StartPoint.X) * (segment1StartPoint.Y - segment2StartPoint.Y) - 
                    (segment1EndPoint.Y - segment1StartPoint.Y) * (segment1StartPoint.X - segment2StartPoint.X)) / denominator;
                if (alpha == 0 || alpha2 == 0 || alpha == 1 || alpha2 == 1)
                {
                    if ((alpha2 > 0 && alpha2 < 1) || (alpha > 0 && alpha < 1))
                        callSamePt = true;
                    isSolid = false;
                }
                else if (alpha > 0 && alpha < 1 && alpha2 > 0 && alpha2 < 1)
                    isSolid = true;
                else
                    isSolid = false;
            }
            else
                isSolid = false;
            return isSolid;
        }

        /// <summary>
        /// Computes the same parameters and calls Malcon when either lies within the epslon band of
        /// 0 or 1. Only that band is tested, so a meeting point of the extended lines near an
        /// endpoint also causes a nudge. Returns true when a nudge happened.
        /// </summary>
        private bool FullfillAndAddBrenchPoint(Node a, Node b, Node c, Node d)
        {
            bool processBrenchPointResult = false;
            NodePoint segment1StartPoint = a.CurrentPoint;
            NodePoint segment1EndPoint = b.CurrentPoint;
            NodePoint segment2StartPoint = c.CurrentPoint;
            NodePoint segment2EndPoint = d.CurrentPoint;

            double denominator = (segment2EndPoint.Y - segment2StartPoint.Y) * (segment1EndPoint.X - segment1StartPoint.X) -
                (segment2EndPoint.X - segment2StartPoint.X) * (segment1EndPoint.Y - segment1StartPoint.Y);
            if (denominator != 0)
            {
                double alpha = ((segment2EndPoint.X - segment2StartPoint.X) * (segment1StartPoint.Y - segment2StartPoint.Y) -
                    (segment2EndPoint.Y - segment2StartPoint.Y) * (segment1StartPoint.X - segment2StartPoint.X)) / denominator;
                double alpha2 = ((segment1EndPoint.X - segment1StartPoint.X) * (segment1StartPoint.Y - segment2StartPoint.Y) -
                    (segment1EndPoint.Y - segment1StartPoint.Y) * (segment1StartPoint.X - segment2StartPoint.X)) / denominator;
                if (alpha * alpha < epslon || (1 - alpha) * (1 - alpha) < epslon ||
                    alpha2 * alpha2 < epslon || (1 - alpha2) * (1 - alpha2) < epslon)
                {
                    Malcon(a, b, c, d, alpha, alpha2);
                    processBrenchPointResult = true;
                }
            }
            return processBrenchPointResult;
        }

        /// <summary>
        /// Reports one proper crossing and fills CrossPt with the point at alpha along a–b, t[0]
        /// with alpha and u[0] with alpha2. For a=(0,0), b=(2,0), c=(1,-1), d=(1,1), the
        /// denominator is 4, both parameters are 0.5 and the point is (1,0). Near-endpoint cases
        /// are nudged and reported as no crossing.
        /// </summary>
        private bool CheckIntersection(Node a,Node b,Node c,Node d,ref int InterscetionNums,ref NodePoint CrossPt, double[] t, double[] u)
        {
            bool foundIntersection = false;
            NodePoint segment1StartPoint = a.CurrentPoint;
            NodePoint segment1EndPoint = b.CurrentPoint;
            NodePoint segment2StartPoint = c.CurrentPoint;
            NodePoint segment2EndPoint = d.CurrentPoint;
            CrossPt = new NodePoint();
            InterscetionNums = 0;
            double denominator = (segment2EndPoint.Y - segment2StartPoint.Y) * (segment1EndPoint.X - segment1StartPoint.X) -
                (segment2EndPoint.X - segment2StartPoint.X) * (segment1EndPoint.Y - segment1StartPoint.Y);
            if (denominator != 0)
            {
                double alpha = ((segment2EndPoint.X - segment2StartPoint.X) * (segment1StartPoint.Y - segment2StartPoint.Y) -
                    (segment2EndPoint.Y - segment2StartPoint.Y) * (segment1StartPoint.X - segment2StartPoint.X)) / denominator;
                double alpha2 = ((segment1EndPoint.X - segment1StartPoint.X) * (segment1StartPoint.Y - segment2StartPoint.Y) -
                    (segment1EndPoint.Y - segment1StartPoint.Y) * (segment1StartPoint.X - segment2StartPoint.X)) / denominator;
                if (alpha * alpha < epslon || (1 - alpha) * (1 - alpha) < epslon ||
                    alpha2 * alpha2 < epslon || (1 - alpha2) * (1 - alpha2) < epslon)
                {
                    Malcon(a, b, c, d, alpha, alpha2);
                    foundIntersection = false;
                }
                else if (alpha > 0 && alpha < 1 && alpha2 > 0 && alpha2 < 1)
                {
                    double tempResultX, tempResultY;
                    tempResultX = segment1StartPoint.X + alpha * (segment1EndPoint.X - segment1StartPoint.X);
                    tempResultY = segment1StartPoint.Y + alpha * (segment1EndPoint.Y - segment1StartPoint.Y);
                    CrossPt.X = tempResultX;
                    CrossPt.Y = tempResultY;
                    t[0] = alpha;
                    u[0] = alpha2;
                    InterscetionNums = 1;
                    foundIntersection = true;
                }
                else foundIntersection = false;
            }
            else
                foundIntersection = false;
            return foundIntersection;
        }

        /// <summary>
        /// Ray-cast inside test. It draws a horizontal segment from far left to a copy of the node
        /// and counts proper crossings with the original edges of this ring; an odd count means
        /// inside.
        /// </summary>
        private bool InPoint(Node a)
        {
            int numintersections = 0;
            bool exit = true;
            a = new Node(a);
            NodePoint tempPoint = new NodePoint(-99999999.000000, a.CurrentPoint.Y);
            NodePoint resultTempPoint = new NodePoint();
            Node pACopyNode = new Node(tempPoint, resultTempPoint, 0, null, null, null, false, null, 0, true, false, GetPolygonId());
            while (exit)
            {
                Node pSCopyNode = this.firstNode;
                exit = false;
                do
                {
                    if (!pSCopyNode.Intersect)
                    {                                               
                        if (SegmentIsSolid(pACopyNode, a, pSCopyNode, GetNearestNode(pSCopyNode.Next), ref exit))
                            numintersections++;
                        if (exit)
                        {
                            // When the ray touches an edge endpoint, the count is unreliable, so
                            // the test moves to the next node and starts counting again from zero.
                            a = new Node(a.Next);
                            numintersections = 0;
                            break;
                        }
                    }
                    pSCopyNode = pSCopyNode.Next;
                } while (pSCopyNode.NodeID != this.firstNode.NodeID);
                
            }
            pACopyNode = null;
            if ((numintersections % 2) == 0) return false;
            else return true;
        }

        /// <summary>
        /// Repeats full sweeps over all pairs of original edges, nudging vertices, until one sweep
        /// makes no nudge. Each inner walk ends back at the other ring's head, so the next outer
        /// step starts it from the beginning again.
        /// </summary>
        private void CheckNewIntersections(Polygon StaticCopy)
        {
            Node currentFirstNode = this.firstNode;
            Node currentSecondNode = StaticCopy.firstNode;
            bool endloop = true;
            while (endloop)
            {
                endloop = false;
                do
                {
                    Node curNodeBase;
                    Node curNodeBaseNext;
                    if (!currentFirstNode.Intersect)
                    {
                        curNodeBase = currentFirstNode;
                        curNodeBaseNext = GetNearestNode(curNodeBase.Next);
                        do
                        {
                            Node curNodeRef;
                            Node curNodeRefNext;
                            if (!currentSecondNode.Intersect)
                            {
                                curNodeRef = currentSecondNode;
                                curNodeRefNext = GetNearestNode(curNodeRef.Next);
                                if (FullfillAndAddBrenchPoint(curNodeBase, curNodeBaseNext, curNodeRef, curNodeRefNext))
                                    endloop = true;
                            }                            
                            currentSecondNode = currentSecondNode.Next;
                        } while (currentSecondNode.NodeID != StaticCopy.firstNode.NodeID);
                    }
                    currentFirstNode = currentFirstNode.Next;
                } while (currentFirstNode.NodeID != this.firstNode.NodeID);
            }
        }

        /// <summary>
        /// Nudging must finish first, so that every remaining crossing lies clearly inside both
        /// edges. Then each pair of original edges is tested, and each crossing adds twin
        /// intersection nodes that point at each other through Neighbour.
        /// </summary>
        private void CheckModfiyIntersection(Polygon StaticCopy)
        {
            NodePoint CrossPt = new NodePoint(0.0, 0.0);
            double[] arrt = new double[2];
            double[] arrt2 = new double[2];
	        int CrossNum=0;
            CheckNewIntersections(StaticCopy);		

	        Node nodeCPointDynamic = this.firstNode;
	        Node nodeCPointStatic = StaticCopy.firstNode;
	        do
            {
                Node curNodeBase;
                Node curNodeBaseNext;
                if (!nodeCPointDynamic.Intersect)
                {
                    curNodeBase = nodeCPointDynamic;
                    curNodeBaseNext = GetNearestNode(curNodeBase.Next);
                    do
                    {
                        Node curNodeRef;
                        Node curNodeRefNext;
                        if (!nodeCPointStatic.Intersect)
                        {
                            curNodeRef = nodeCPointStatic;
                            curNodeRefNext = GetNearestNode(curNodeRef.Next);
                            if (CheckIntersection(curNodeBase, curNodeBaseNext, curNodeRef, curNodeRefNext, ref CrossNum, ref CrossPt, arrt, arrt2))
                            {
                                for (int i = 0; i < CrossNum; i++)
                                {
                                    Node newNode = new Node(CrossPt, curNodeBase.GetCenter(true), curNodeBase.GetDirection(true), null, null, null, true, null, arrt[i], false, false, GetPolygonId());
                                    Node neighbour = new Node(CrossPt, nodeCPointStatic.GetCenter(true), nodeCPointStatic.GetDirection(true), null, null, null, true, null, arrt2[i], false, false, GetPolygonId());
                                    newNode.Neighbour = neighbour;
                                    neighbour.Neighbour = newNode;
                                    // Each twin is ordered by its own parameter on its own edge,
                                    // so several crossings on one edge stay in order along that
                                    // edge.
                                    InsertNode(newNode, curNodeBase, curNodeBaseNext);
                                    StaticCopy.InsertNode(neighbour, nodeCPointStatic, curNodeRefNext);
                                }
                            }
					    }
					    nodeCPointStatic = nodeCPointStatic.Next;
				    } while (nodeCPointStatic.NodeID != StaticCopy.firstNode.NodeID);
                }
			    nodeCPointDynamic = nodeCPointDynamic.Next;
		    } while (nodeCPointDynamic.NodeID != this.firstNode.NodeID);
        }

        /// <summary>
        /// Chooses the starting entry flag for each ring by operation; Union starts both rings with
        /// false and Intersection starts both with true. Any other value falls back to the
        /// Intersection setting.
        /// </summary>
        private void ModifyNodesIntersection(Polygon StaticCopy, ClipOperation Operator)
        {
            bool dynamicEInit, staticEInit;
            switch (Operator)
            {
                case ClipOperation.Union:
                    dynamicEInit = false;
                    staticEInit = false;
                    break;
                case ClipOperation.Intersection:
                    dynamicEInit = true;
                    staticEInit = true;
                    break;
                case ClipOperation.ASubtractB:
                    dynamicEInit = false;
                    staticEInit = true;
                    break;
                case ClipOperation.BSubtractA:
                    dynamicEInit = true;
                    staticEInit = false;
                    break;
                default:
                    dynamicEInit = true;
                    staticEInit = true;
                    break;
            }
            BatchAddEntranceFlag(this, StaticCopy, dynamicEInit);
            BatchAddEntranceFlag(StaticCopy, this, staticEInit);
        }

	    /// <summary>
	    /// If the ring's first node lies inside the other polygon, the starting flag is inverted.
	    /// The flags then alternate along the ring's intersections: for example true, false, true
	    /// for a ring whose head is outside with a start of true.
	    /// </summary>
	    private void BatchAddEntranceFlag(Polygon testPolygon,Polygon otherPolygon,bool bEntry)
        {
            if (otherPolygon.InPoint(testPolygon.firstNode))
                bEntry = !bEntry;
            Node nodeCurrent = testPolygon.firstNode;
            do
            {
                if (nodeCurrent.Intersect)
                {
                    nodeCurrent.Entry = bEntry;
                    bEntry = !bEntry;
                }
                nodeCurrent = nodeCurrent.Next;
            } while (nodeCurrent.NodeID != testPolygon.firstNode.NodeID);
        }

        /// <summary>
        /// Each pass starts at an unvisited intersection. On an entry node it copies vertices
        /// forwards; on an exit node it copies them backwards, with reversed centers and
        /// directions. Both directions stop at the next intersection, then jump to its twin in the
        /// other ring, until the walk reaches a visited node. Each finished polygon links to the
        /// previous one through its first node's NextPolygon.
        /// </summary>
        private Polygon PolyProcess(Polygon newPoly, ClipOperation Operator)
        {
            Polygon finalNewPly =null;
            while (DidNotPassThrough())
            {
                Node nodeFindIntersection = FindNextIntersection();
                Polygon polyTmp = new Polygon(null);
                do
                {
                    nodeFindIntersection.Visited = true;
                    if (nodeFindIntersection.Entry)
                    {
                        do
                        {
                            nodeFindIntersection = nodeFindIntersection.Next;
                            Node newNode = new Node(nodeFindIntersection.CurrentPoint, nodeFindIntersection.GetCenter(true), nodeFindIntersection.GetDirection(true), null, null, null, false, null, 0, true, false, GetPolygonId());
                            polyTmp.AppendNode(newNode);
                        } while (!nodeFindIntersection.Intersect);
                    }
                    else
                    {
                        do
                        {
                            nodeFindIntersection = nodeFindIntersection.Previous;
                            Node newNode = new Node(nodeFindIntersection.CurrentPoint, nodeFindIntersection.GetCenter(false), nodeFindIntersection.GetDirection(false), null, null, null, false, null, 0, true, false, GetPolygonId());
                            polyTmp.AppendNode(newNode);
                        } while (!nodeFindIntersection.Intersect);
                    }
                    nodeFindIntersection = nodeFindIntersection.Neighbour;
                } while (!nodeFindIntersection.Visited);
                if (finalNewPly != null)
                    polyTmp.firstNode.NextPolygon = finalNewPly;
                finalNewPly = polyTmp;
            }
            Traverse();
            newPoly.Traverse();
            // With no crossings, the result depends only on the operation: null for Intersection,
            // Union and ASubtractB, a copy of the other polygon for BSubtractA, and otherwise a
            // copy of this one.
            if (finalNewPly == null)
            {
                switch (Operator)
                {
                    case ClipOperation.Intersection:
                    case ClipOperation.Union:
                    case ClipOperation.ASubtractB:
                        finalNewPly = null;
                        break;
                    case ClipOperation.BSubtractA:
                        finalNewPly = newPoly.CopyPoly();
                        break;
                    default:
                        finalNewPly = CopyPoly();
                        break;
                }
            }
            else
            {
                // If this polygon's head already links to another polygon, the head of the result
                // gets that same link.
                if (this.firstNode.NextPolygon!=null)
                    finalNewPly.firstNode.NextPolygon = this.firstNode.NextPolygon;
            }
            return finalNewPly;
        }
        /// <summary>
        /// add Node to polygon
        /// </summary>
        /// <param name="firstPoint">position</param>
        /// <param name="centerPoint">centerPoint</param>
        /// <param name="direction">direction</param>
        public void AddNode(NodePoint firstPoint, NodePoint centerPoint, int direction)
        {
            // Appends a plain vertex with parameter 0, so InsertNode always moves past it when
            // placing crossings after it.
            Node pAddNode = new Node(firstPoint, centerPoint, direction, null, null, null, false, null, 0, true, false, GetPolygonId());
            this.AppendNode(pAddNode);
        }

        /// <summary>
        /// clip the polygon soruce by the parameter cleppee polygon and using operator clippingOperator to get the new polygon result whihc is keeping the antoher polygon's source.
        /// </summary>
        /// <param name="cleppee">clip polygon</param>
        /// <param name="clippingOperator">  the operation type</param>
        /// <returns>the new polygon result</returns>
        public Polygon Clip(Polygon cleppee, ClipOperation clippingOperator)
        {
            // The three steps must run in this order: entry flags need the inserted intersections,
            // and the walk needs the flags. Both this polygon and cleppee are changed by the call.
            Polygon finalResult = null;
            
            CheckModfiyIntersection(cleppee);
            
            ModifyNodesIntersection(cleppee, clippingOperator);
            
            finalResult = PolyProcess(cleppee, clippingOperator);

            return finalResult;
        }
    }
}
